// Stand-in for Unity (UnityEngine): only the members the viewer scripts in UniBendDraw use, plus the
// host's part of calling the scripts' messages. There is no renderer: GL and GUI calls draw nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The bool conversion here only checks for null; Unity also gives false for an object that has
    /// been destroyed.
    /// </summary>
    public class Object
    {
        public HideFlags hideFlags { get; set; }
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
    }

    public class GameObject : Object
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string name;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        /// <summary>
        /// Matches only on the exact name; Unity also skips inactive objects and accepts a path
        /// with '/' separators.
        /// </summary>
        public static GameObject Find(string name) { return scene.FirstOrDefault(g => g.name == name); }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Call(c, "Awake");
            return c;
        }

        /// <summary>Unity's part: calls a message on every script of the scene, logging what a script throws.</summary>
        public static void SendToAll(string message)
        {
            foreach (var c in scene.SelectMany(g => g.components).ToList()) Call(c, message);
        }

        /// <summary>Ends the scene: OnDestroy on every script, then the objects are gone.</summary>
        public static void DestroyAll()
        {
            SendToAll("OnDestroy");
            scene.Clear();
        }

        static void Call(Component c, string message)
        {
            var m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try { m?.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException.ToString()); }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>
        /// Always the identity, whatever position is set; in Unity this matrix follows the
        /// transform's position, rotation and scale.
        /// </summary>
        public Matrix4x4 localToWorldMatrix { get { return Matrix4x4.identity; } }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type argument is ignored, so no component is added; Unity adds the required
        /// component when the script is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    /// <summary>An orthographic camera looking down -Y; the screen's up is +Z.</summary>
    public class Camera : Behaviour
    {
        public static Camera main { get { return GameObject.Find("Main Camera")?.GetComponent<Camera>(); } }
        public float orthographicSize = 0.5f;

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float k = 2 * orthographicSize / Screen.height;
            var p = transform.position;
            return new Ray(new Vector3(p.x + (pos.x - Screen.width / 2f) * k, p.y, p.z + (pos.y - Screen.height / 2f) * k), new Vector3(0, -1, 0));
        }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }

    /// <summary>Mouse state: the player has no window, so only a caller's Set* changes it.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        static float wheel;

        public static float GetAxis(string axis) { return axis == "Mouse ScrollWheel" ? wheel : 0; }
        public static bool GetMouseButton(int b) { return held[b]; }
        public static bool GetMouseButtonDown(int b) { return down[b]; }
        public static bool GetMouseButtonUp(int b) { return up[b]; }

        /// <summary>Sets the state for the next frame; Down/Up follow from the change of the held state.</summary>
        public static void SetMouse(Vector3 pos, bool left, bool middle = false, float scroll = 0)
        {
            mousePosition = pos;
            wheel = scroll;
            var now = new[] { left, false, middle };
            for (int i = 0; i < 3; i++) { down[i] = now[i] && !held[i]; up[i] = !now[i] && held[i]; held[i] = now[i]; }
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public static class Physics
    {
        /// <summary>Hits the plane y = 0, where the CADPlane's collider lies.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            if (Math.Abs(ray.direction.y) < 1e-9) return false;
            float t = -ray.origin.y / ray.direction.y;
            if (t < 0) return false;
            hit.point = ray.origin + ray.direction * t;
            return true;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public void Normalize() { var m = magnitude; if (m > 1e-5f) { x /= m; y /= m; z /= m; } else { x = y = z = 0; } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public override string ToString() { return $"({x:F3}, {y:F3}, {z:F3})"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            axis.Normalize();
            double h = angle * Math.PI / 360;
            float s = (float)Math.Sin(h);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Matrix4x4
    {
        public static Matrix4x4 identity { get { return new Matrix4x4(); } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class GUI
    {
        /// <summary>
        /// Returns the text unchanged; in Unity the returned string carries the user's edits to the
        /// field.
        /// </summary>
        public static string TextArea(Rect position, string text) { return text; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader here; Unity returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader(); }
    }

    public class Material : Object
    {
        public Material(Shader shader) { }
        public bool SetPass(int pass) { return true; }
        public void SetInt(string name, int value) { }
    }

    [Flags]
    public enum HideFlags { None = 0, HideAndDontSave = 61 }

    /// <summary>Immediate-mode drawing; nothing is drawn without a renderer.</summary>
    public static class GL
    {
        public const int LINES = 1;
        public const int LINE_STRIP = 2;
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void MultMatrix(Matrix4x4 m) { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void Vertex3(float x, float y, float z) { }
        public static void Vertex(Vector3 v) { }
    }
}

namespace UnityEngine.Rendering
{
    public enum CullMode { Off = 0, Front = 1, Back = 2 }
}
