// A stand-in for the Unity engine: the members the scripts and the host call, and one frame step.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public enum KeyCode { Space, Escape, R, UpArrow, DownArrow }

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
}

public struct Vector2
{
    public float x, y;
    public static Vector2 up => new() { y = 1 };
    public static Vector2 operator *(float d, Vector2 a) => new() { x = d * a.x, y = d * a.y };
    public static Vector2 operator *(Vector2 a, float d) => d * a;
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
}

public class Object
{
    internal static List<GameObject> scene = new();
    internal static List<T> Live<T>() => scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();
    /// <summary>
    /// The object is removed at once, while Unity destroys it after the current frame's updates. A
    /// Component argument removes nothing here, whereas Unity would destroy that component.
    /// </summary>
    public static void Destroy(Object obj) => scene.Remove(obj as GameObject);
    public static T FindObjectOfType<T>() where T : Component => Live<T>().FirstOrDefault();
}

public class GameObject : Object
{
    internal List<Component> components = new();
    public string tag;
    public Transform transform = new();
    public bool activeSelf { get; private set; } = true;
    public GameObject() => scene.Add(this);
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
}

public class MonoBehaviour : Component { internal bool started; }

public class Transform
{
    /// <summary>
    /// Assigning parent here keeps localPosition, so the world position shifts. Unity's parent
    /// setter keeps the world position instead.
    /// </summary>
    public Transform parent;
    public Vector3 localPosition;

    public Vector3 position
    {
        get => localPosition + (parent?.position ?? default);
        set => localPosition = value - (parent?.position ?? default);
    }

    public void Translate(Vector3 translation) => position += translation;
}

// A box collider, centred on its object's position.
public class Collider : Component { public Vector3 size; }

public class Animator : Component
{
    Dictionary<string, float> floats = new();
    public void SetFloat(string name, float value) => floats[name] = value;
    /// <summary>
    /// A name that was never set throws here. Unity logs a warning and returns 0.
    /// </summary>
    public float GetFloat(string name) => floats[name];
}

public static class Time { public static float time, deltaTime, timeScale = 1; }

public static class Input
{
    internal static HashSet<KeyCode> held = new(), before = held;
    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
    public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
    /// <summary>
    /// The axis name is ignored, and only the arrow keys give 1 or -1. Unity reads the named axis
    /// from its input settings.
    /// </summary>
    public static float GetAxisRaw(string axisName) => GetKey(KeyCode.UpArrow) ? 1 : GetKey(KeyCode.DownArrow) ? -1 : 0;
}

public static class Mathf { public static float Sqrt(float f) => (float)Math.Sqrt(f); }

public static class Random
{
    static System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Application
{
    public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "Assets", "StreamingAssets");
}

public static class PlayerLoop
{
    static HashSet<(Collider, Collider)> touching = new();

    // One frame of the given length with the given keys held.
    public static void Step(float frame, params KeyCode[] keys)
    {
        if (SceneManager.next is int index)
        {
            SceneManager.next = null;
            Object.scene.Clear();
            SceneManager.scenes[index]();
        }
        Time.deltaTime = frame * Time.timeScale;
        Time.time += Time.deltaTime;
        Input.before = Input.held;
        Input.held = new(keys);

        var colliders = Object.Live<Collider>();
        var now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < colliders.Count; i++)
            for (int j = i + 1; j < colliders.Count; j++)
            {
                Collider a = colliders[i], b = colliders[j];
                // Any overlapping pair fires OnTriggerEnter here. Unity needs a trigger collider
                // and a Rigidbody for this.
                if (Overlap(a, b) && now.Add((a, b)) && !touching.Contains((a, b)))
                    foreach (var (to, other) in new[] { (a, b), (b, a) })
                        foreach (var behaviour in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                            Call(behaviour, "OnTriggerEnter", other);
            }
        touching = now;

        foreach (var behaviour in Object.Live<MonoBehaviour>().Where(b => !b.started))
        {
            behaviour.started = true;
            Call(behaviour, "Start");
        }
        foreach (var behaviour in Object.Live<MonoBehaviour>())
            Call(behaviour, "Update");
    }

    static bool Overlap(Collider a, Collider b)
    {
        Vector3 d = a.transform.position - b.transform.position, s = a.size + b.size;
        return Math.Abs(d.x) * 2 < s.x && Math.Abs(d.y) * 2 < s.y && Math.Abs(d.z) * 2 < s.z;
    }

    // Unity finds these methods by name, private ones too; a destroyed or inactive object gets none.
    static void Call(MonoBehaviour behaviour, string method, params object[] args)
    {
        var o = behaviour.gameObject;
        if (Object.scene.Contains(o) && o.activeSelf)
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
    }
}
