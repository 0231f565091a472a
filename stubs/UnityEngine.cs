// Stand-in for the Unity engine: only the members that the scripts in src/ and their host call.
// No physics, rendering or audio engine runs behind it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y);

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator -(Vector3 v) => new Vector3(-v.x, -v.y, -v.z);
}

public class RequireComponent : Attribute
{
    public RequireComponent(Type type) { }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Physics
{
    public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
}

public enum ForceMode { Acceleration }

public class GameObject
{
    public string tag;
    private readonly List<Component> components = new List<Component>();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public bool CompareTag(string tag) => this.tag == tag;

    // Calls the named message on each component, as the engine does.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (Component component in components)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Component
{
    public GameObject gameObject;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Collider : Component { }

public class Collision
{
    public GameObject gameObject;
}

public class Mesh
{
    public Vector3[] vertices;
    public Vector2[] uv;
    public Vector3[] normals;
    public int[] triangles;

    // Bounds matter only to a renderer, and none runs here.
    public void RecalculateBounds() { }
}

public class MeshFilter : Component
{
    public Mesh mesh;
}

public class AudioClip
{
    public string name;
}

// There is no sound device: the source keeps the clips that are sounding.
public class AudioSource : Component
{
    public AudioClip clip;
    public List<AudioClip> playing = new List<AudioClip>();
    private AudioClip played;

    public void PlayOneShot(AudioClip clip) => playing.Add(clip);

    // Restarts the source's own clip and leaves one-shots sounding.
    public void Play()
    {
        playing.Remove(played);
        playing.Add(played = clip);
    }
}

public class Rigidbody : Component
{
    public bool useGravity = true;
    public Vector3 velocity;

    // Adds an acceleration into velocity over one fixed step of 0.02 s.
    public void AddForce(Vector3 force, ForceMode mode)
    {
        velocity = new Vector3(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f, velocity.z + force.z * 0.02f);
    }
}
