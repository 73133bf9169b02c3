// Stand-in for the part of the Unity engine that the scripts call, under Unity's names, and
// Engine.Frame, the engine's frame loop. Not Unity: nothing is drawn, colliders are circles.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// Removes the object at once and does nothing for a component; Unity defers destruction to the
    /// end of the frame and can destroy a single component.
    /// </summary>
    public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // The copy always starts active, whereas Unity gives an inactive original an inactive
        // clone; components are copied field by field and get no Awake, unlike Unity.
        var copy = new GameObject { tag = original.tag };
        copy.transform.position = position;
        foreach (Component component in original.components)
        {
            Component clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        return copy;
    }
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf = true;
    public Transform transform;
    internal List<Component> components = new();

    public GameObject()
    {
        transform = new Transform { gameObject = this };
        Engine.objects.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public static GameObject[] FindGameObjectsWithTag(string tag) =>
        Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        Engine.Send(component, "Awake");
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Vector3 position;

    // The axis is taken to lie along Z, as Vector3.forward does.
    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        double a = angle * axis.z * Math.PI / 180;
        Vector3 d = position - point;
        float cos = (float)Math.Cos(a), sin = (float)Math.Sin(a);
        position = point + new Vector3(d.x * cos - d.y * sin, d.x * sin + d.y * cos, d.z);
    }
}

public class RectTransform : Transform
{
    public Vector2 sizeDelta;
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 forward => new Vector3(0, 0, 1);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
    public static Vector3 operator -(Vector3 v) => v * -1;
    public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
}

public struct Quaternion
{
    public static Quaternion identity;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;

    // Mass 1.
    public void AddForce(Vector2 force) => velocity = (Vector3)velocity + force * Time.deltaTime;
    /// <summary>
    /// The position is ignored, so no turning force, unlike Unity.
    /// </summary>
    public void AddForceAtPosition(Vector2 force, Vector2 position) => AddForce(force);
}

public class Animator : Component
{
    // Made on first use: copies of a prefab share none.
    Dictionary<string, bool> bools;

    public void SetBool(string name, bool value) => (bools ??= new())[name] = value;
    public bool GetBool(string name) => bools != null && bools.GetValueOrDefault(name);
}

public class Collider2D : Component
{
    public float radius;
    public bool isTrigger;
}

public class Collision2D
{
    public GameObject gameObject;
}

public static class Time
{
    public static float time, deltaTime;
}

public enum KeyCode
{
    LeftArrow,
    RightArrow
}

public static class Input
{
    public static KeyCode? held;

    public static bool GetKey(KeyCode key) => held == key;
}

public static class Random
{
    static System.Random random = new();

    public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static event Action quitting;

    // The process goes on, as in the editor.
    public static void Quit() => quitting?.Invoke();
}

public static class Engine
{
    internal static List<GameObject> objects = new();
    static HashSet<MonoBehaviour> started = new();
    static HashSet<(Collider2D, Collider2D)> touching = new();

    internal static void Send(object target, string message, params object[] args) =>
        target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(target, args);

    static List<T> All<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

    static void Contact(Collider2D self, Collider2D other, bool trigger)
    {
        object arg = trigger ? other : new Collision2D { gameObject = other.gameObject };
        foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
        {
            Send(script, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", arg);
        }
    }

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        All<MonoBehaviour>().Where(started.Add).ToList().ForEach(s => Send(s, "Start"));
        All<MonoBehaviour>().ForEach(s => Send(s, "Update"));
        All<Rigidbody2D>().ForEach(b => b.transform.position += b.velocity * deltaTime);
        List<Collider2D> colliders = All<Collider2D>();
        foreach (var (a, b) in colliders.SelectMany((a, i) => colliders.Skip(i + 1).Select(b => (a, b))))
        {
            var bodies = new[] { a, b }.Select(c => c.GetComponent<Rigidbody2D>()).Where(r => r != null).ToList();
            if (bodies.Count == 0 || (a.transform.position - b.transform.position).magnitude > a.radius + b.radius)
            {
                touching.Remove((a, b));
            }
            else if (touching.Add((a, b)))
            {
                bool trigger = a.isTrigger || b.isTrigger;
                if (!trigger)
                {
                    // Solid contacts just zero both velocities; Unity resolves the collision with
                    // its physics.
                    bodies.ForEach(r => r.velocity = new Vector2());
                }
                Contact(a, b, trigger);
                Contact(b, a, trigger);
            }
        }
    }
}
