/*
 * Drives each script through the stub engine by adding it to a GameObject and sending the messages
 * the engine would. It then checks the state the stubs record: mesh arrays, the clips in
 * AudioSource.playing, and Rigidbody velocity.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScriptTests
{
    [Fact]
    public void BackfaceAddsAnInvertedCopyOfEachTriangle()
    {
        Vector3[] vertices = Enumerable.Range(0, 4).Select(i => new Vector3(i, 0f, 0f)).ToArray();
        Vector2[] uv = Enumerable.Range(0, 4).Select(i => new Vector2(i, 1f)).ToArray();
        GameObject quad = new GameObject();
        Mesh mesh = quad.AddComponent<MeshFilter>().mesh = new Mesh
        {
            vertices = vertices,
            uv = uv,
            normals = Enumerable.Repeat(new Vector3(0f, 0f, 1f), 4).ToArray(),
            triangles = new[] { 0, 1, 2, 2, 1, 3 },
        };
        quad.AddComponent<Backface>();

        quad.SendMessage("Start");

        Assert.Equal(vertices.Concat(vertices), mesh.vertices);
        Assert.Equal(uv.Concat(uv), mesh.uv);
        Assert.Equal(new Vector3(0f, 0f, 1f), mesh.normals[3]);
        // Index 3 is the last original normal and is kept as is; index 4 starts the copies, each
        // negated.
        Assert.Equal(new Vector3(0f, 0f, -1f), mesh.normals[4]);
        // The copies are offset by the four original vertices and have their last two indices
        // swapped, which reverses the winding: 0 1 2 becomes 4 6 5, and 2 1 3 becomes 6 7 5.
        Assert.Equal(new[] { 0, 1, 2, 2, 1, 3, 4, 6, 5, 6, 7, 5 }, mesh.triangles);
    }

    [Fact]
    public void SoundOnCollisionPlaysTheIntroThenTheSongOnceForTheCapsuleBody()
    {
        GameObject speaker = new GameObject();
        AudioSource source = speaker.AddComponent<AudioSource>();
        SoundOnCollision sound = speaker.AddComponent<SoundOnCollision>();
        sound.intro = new AudioClip();
        sound.scubasong = new AudioClip();
        Collider capsule = new GameObject { tag = "capsulebody" }.AddComponent<Collider>();

        speaker.SendMessage("Start");
        speaker.SendMessage("OnTriggerEnter", new GameObject { tag = "waterbox" }.AddComponent<Collider>());
        Assert.Equal(new[] { sound.intro }, source.playing);

        speaker.SendMessage("OnTriggerEnter", capsule);
        // Entering twice must still leave the song in playing only once.
        speaker.SendMessage("OnTriggerEnter", capsule);
        Assert.Equal(new[] { sound.intro, sound.scubasong }, source.playing);
    }

    [Fact]
    public void ChangeGravityIsWeakerOnlyWhileTouchingTheWaterBox()
    {
        GameObject body = new GameObject();
        Rigidbody rb = body.AddComponent<Rigidbody>();
        body.AddComponent<change_gravity>().reducedGravity = -2f;
        Collision water = new Collision { gameObject = new GameObject { tag = "waterbox" } };
        float Step()
        {
            // Velocity is zeroed first so the returned y is one step's change; the stub's AddForce
            // adds force times 0.02, so -9.81 gives about -0.196.
            rb.velocity = default;
            body.SendMessage("FixedUpdate");
            return rb.velocity.y;
        }

        body.SendMessage("Start");
        Assert.False(rb.useGravity);
        // The body's own gravity is off and the stub runs no physics, so this pull comes from the
        // script itself.
        Assert.Equal(-9.81f * 0.02f, Step(), 5);

        body.SendMessage("OnCollisionEnter", water);
        Assert.Equal(-2f * 0.02f, Step(), 5);

        body.SendMessage("OnCollisionExit", water);
        Assert.Equal(-9.81f * 0.02f, Step(), 5);
    }
}
