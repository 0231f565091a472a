// Does the engine's part: creates the objects, attaches the scripts and sends Unity's messages.
using System;
using System.Linq;
using UnityEngine;

GameObject quad = new GameObject();
Mesh mesh = quad.AddComponent<MeshFilter>().mesh = new Mesh
{
    vertices = new[] { new Vector3(0f, 0f, 0f), new Vector3(1f, 0f, 0f), new Vector3(0f, 1f, 0f), new Vector3(1f, 1f, 0f) },
    uv = new Vector2[4],
    normals = Enumerable.Repeat(new Vector3(0f, 0f, -1f), 4).ToArray(),
    triangles = new[] { 0, 2, 1, 2, 3, 1 },
};
quad.AddComponent<Backface>();
// SendMessage calls Start on every component that declares one; MeshFilter declares none, so only
// Backface runs.
quad.SendMessage("Start");
Console.WriteLine($"Backface: {mesh.vertices.Length} vertices, triangles {string.Join(" ", mesh.triangles)}, back normal {mesh.normals[4]}");

GameObject speaker = new GameObject();
AudioSource source = speaker.AddComponent<AudioSource>();
SoundOnCollision sound = speaker.AddComponent<SoundOnCollision>();
sound.intro = new AudioClip { name = "intro" };
sound.scubasong = new AudioClip { name = "scubasong" };
speaker.SendMessage("Start");
// The collider belongs to a GameObject tagged capsulebody, the tag the tests expect to start the
// song.
speaker.SendMessage("OnTriggerEnter", new GameObject { tag = "capsulebody" }.AddComponent<Collider>());
Console.WriteLine("SoundOnCollision: playing " + string.Join(", ", source.playing.Select(clip => clip.name)));

GameObject body = new GameObject();
Rigidbody rb = body.AddComponent<Rigidbody>();
body.AddComponent<change_gravity>();
body.SendMessage("Start");
body.SendMessage("FixedUpdate");
Console.WriteLine($"change_gravity: useGravity {rb.useGravity}, velocity {rb.velocity} after a step in air");
// The colliding object is tagged waterbox, so the next step is expected to use the weaker gravity.
body.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject { tag = "waterbox" } });
body.SendMessage("FixedUpdate");
Console.WriteLine($"change_gravity: velocity {rb.velocity} after a step in water");
