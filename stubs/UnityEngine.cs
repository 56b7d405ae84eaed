// A plain stand-in for the Unity engine, not Unity: what src/ calls, and what the host's part needs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 right => new(1, 0, 0);
    public static Vector3 forward => new(0, 0, 1);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    public static Quaternion identity => new(0, 0, 0, 1);
    static Quaternion About(float degrees, Vector3 a)
    {
        float h = degrees * MathF.PI / 360, s = MathF.Sin(h);
        return new(a.x * s, a.y * s, a.z * s, MathF.Cos(h));
    }
    // As in Unity: about z, then x, then y.
    public static Quaternion Euler(float x, float y, float z) => About(y, Vector3.up) * About(x, Vector3.right) * About(z, Vector3.forward);
    public static Quaternion operator *(Quaternion a, Quaternion b) => new(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
        a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Vector3 u = new(q.x, q.y, q.z), t = Cross(u, v) * 2;
        return v + t * q.w + Cross(u, t);
    }
    static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static float Sqrt(float f) => MathF.Sqrt(f);
}

public static class Time { public static float deltaTime { get; internal set; } }

public enum KeyCode { E, LeftShift, Space }

public static class Input
{
    public static HashSet<KeyCode> heldKeys = new();
    public static Dictionary<string, float> axes = new();
    internal static HashSet<KeyCode> previous = new();
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKey(KeyCode key) => heldKeys.Contains(key);
    public static bool GetKeyDown(KeyCode key) => heldKeys.Contains(key) && !previous.Contains(key);
}

public enum CursorLockMode { None, Locked }

public static class Cursor
{
    public static CursorLockMode lockState;
    public static bool visible = true;
}

public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

/// <summary>
/// RequireComponent does nothing in this stub, unlike Unity, which adds the required component when
/// the component carrying the attribute is added.
/// </summary>
public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }

public class Object
{
    public static void Destroy(Object obj)
    {
        // Destroy removes a GameObject at once and ignores components in this stub, unlike Unity,
        // which destroys either kind only after the current Update loop.
        if (obj is GameObject o) Engine.objects.Remove(o);
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }
    readonly List<Component> components = new();
    public GameObject() { transform = AddComponent<Transform>(); Engine.objects.Add(this); }
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    internal IEnumerable<T> All<T>() => components.OfType<T>();
    public void SetActive(bool value) => activeSelf = value;
    internal bool live => activeSelf && Engine.objects.Contains(this) && (transform.parent == null || transform.parent.gameObject.live);
    /// <summary>
    /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.live && o.tag == tag).ToArray();
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    Quaternion rotation => parent == null ? localRotation : parent.rotation * localRotation;
    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set
        {
            if (parent == null) { localPosition = value; return; }
            var r = parent.rotation;
            localPosition = new Quaternion(-r.x, -r.y, -r.z, r.w) * (value - parent.position);
        }
    }
    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 right => rotation * Vector3.right;
    public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
}

public class MonoBehaviour : Component
{
    public bool enabled = true;
    internal bool started;
    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
    internal void Call(string method, params object[] args)
    {
        if (enabled && gameObject.live)
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }
}

public class Camera : Component
{
    public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
}

public class Material { public Color color = new(1, 1, 1, 1); }

public class Renderer : Component { public Material material = new(); }

// A box of the given size around its object's position.
public class Collider : Component
{
    public bool enabled = true, isTrigger;
    public Vector3 size = new(1, 1, 1);
    internal bool Overlaps(Collider o)
    {
        Vector3 d = transform.position - o.transform.position, s = (size + o.size) * 0.5f;
        return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
    }
    // The distance at which the ray enters the box; infinity if it misses or starts inside.
    internal float Enter(Ray ray)
    {
        Vector3 o = ray.origin, d = ray.direction, lo = transform.position - size * 0.5f, hi = transform.position + size * 0.5f;
        float near = float.NegativeInfinity, far = float.PositiveInfinity;
        foreach (var (p, v, a, b) in new[] { (o.x, d.x, lo.x, hi.x), (o.y, d.y, lo.y, hi.y), (o.z, d.z, lo.z, hi.z) })
        {
            if (v == 0) { if (p <= a || p >= b) return float.PositiveInfinity; continue; }
            near = Math.Max(near, Math.Min((a - p) / v, (b - p) / v));
            far = Math.Min(far, Math.Max((a - p) / v, (b - p) / v));
        }
        return near > 0 && near <= far ? near : float.PositiveInfinity;
    }
}

public class CharacterController : Collider
{
    public bool isGrounded { get; private set; }
    /// <summary>
    /// Move only clamps the height at y=0 and never stops at other colliders in this stub, unlike
    /// Unity's CharacterController, which collides with the scene.
    /// </summary>
    public void Move(Vector3 motion)
    {
        var p = transform.position + motion;
        isGrounded = p.y <= 0;
        if (isGrounded) p.y = 0;
        transform.position = p;
    }
}

public struct Ray
{
    public Vector3 origin, direction;
    public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
}

public struct RaycastHit { public Collider collider; }

public static class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = default;
        foreach (var c in Engine.Colliders())
        {
            float t = c.Enter(ray);
            if (t <= maxDistance) { maxDistance = t; hitInfo.collider = c; }
        }
        return hitInfo.collider != null;
    }
}

// What the host calls to run the engine: one frame at a time.
public static class Engine
{
    internal static List<GameObject> objects = new();
    internal static List<(MonoBehaviour behaviour, string method, float due)> invokes = new();
    internal static float time;
    static HashSet<(Collider, Collider)> touching = new();

    internal static void Clear()
    {
        objects.Clear();
        invokes.Clear();
        touching.Clear();
        Input.previous.Clear();
    }

    static IEnumerable<T> Live<T>() => objects.Where(o => o.live).SelectMany(o => o.All<T>());
    internal static List<Collider> Colliders() => Live<Collider>().Where(c => c.enabled).ToList();
    static void Enter(Collider at, Collider other)
    {
        foreach (var m in at.gameObject.All<MonoBehaviour>().ToList()) if (other.gameObject.live) m.Call("OnTriggerEnter", other);
    }

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        time += deltaTime;
        var behaviours = Live<MonoBehaviour>().Where(b => b.enabled).ToList();
        foreach (var b in behaviours.Where(b => !b.started)) { b.started = true; b.Call("Start"); }
        foreach (var b in behaviours) b.Call("Update");
        foreach (var i in invokes.Where(i => i.due <= time).ToList()) { invokes.Remove(i); i.behaviour.Call(i.method); }
        var cs = Colliders();
        var now = new HashSet<(Collider, Collider)>();
        for (int i = 0; i < cs.Count; i++)
            for (int j = i + 1; j < cs.Count; j++)
                if ((cs[i].isTrigger || cs[j].isTrigger) && cs[i].Overlaps(cs[j])) now.Add((cs[i], cs[j]));
        // Trigger enter fires for any newly overlapping pair with a trigger in it, with no
        // Rigidbody or CharacterController needed on either object, unlike Unity, which needs one
        // of them. No stay or exit messages are sent.
        foreach (var (a, b) in now.Except(touching)) { Enter(a, b); Enter(b, a); }
        touching = now;
        Input.previous = new(Input.heldKeys);
    }
}
