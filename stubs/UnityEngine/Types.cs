// A plain stand-in for the Unity engine: the transform, vectors, and components that only hold state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Holds its position relative to its parent, so moving a transform moves its children.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        internal Vector3 localPosition;
        public Quaternion rotation;

        public Vector3 position
        {
            // Only the parent's position is added here; Unity also applies the parent's rotation
            // and scale to its children.
            get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        /// <summary>Keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public void SetParent(Transform p) => parent = p;
        public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);
        public int GetChildCount() => children.Count;
        public Transform GetChild(int index) => children[index];
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
        public void Rotate(Vector3 eulers) => rotation.eulerAngles += eulers;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta) => Vector3.MoveTowards(current, target, maxDistanceDelta);
        public static float Distance(Vector2 a, Vector2 b) => Vector3.Distance(a, b);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        /// <summary>
        /// Compares exactly; Unity's Vector3 == treats vectors within a tiny distance of each other
        /// as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && this == v;
        public override int GetHashCode() => HashCode.Combine(x, y, z);

        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        /// <summary>Lands exactly on the target once it is within a step.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta) return target;
            var d = target - current;
            float k = maxDistanceDelta / distance;
            return new Vector3(current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
        }
    }

    /// <summary>Holds only the angles it was turned by.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static Color red => new Color(1, 0, 0);
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Nothing moves a body here: velocity and gravityScale are only stored, whereas Unity's
        /// physics would act on them.
        /// </summary>
        public Vector2 velocity;
        public float gravityScale = 1;
        public bool freezeRotation;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D { }

    public class CircleCollider2D : Collider2D { }

    public class SpriteRenderer : Behaviour { }

    /// <summary>Keeps the triggers and bools it is given; GetBool reads either back.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> values = new Dictionary<string, bool>();

        /// <summary>
        /// A trigger stays true until it is set otherwise; in Unity the animator resets a trigger
        /// once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) => values[name] = true;
        public void SetBool(string name, bool value) => values[name] = value;
        public bool GetBool(string name) => values.TryGetValue(name, out var v) && v;
    }

    public class AudioClip : Object { }

    /// <summary>Plays nothing aloud.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Shader
    {
        /// <summary>
        /// Always returns a shader; Unity's Shader.Find gives null for a name it does not know.
        /// </summary>
        public static Shader Find(string name) => new Shader();
    }

    public class Material
    {
        public Material(Shader shader) { }
    }

    /// <summary>Keeps its points; draws nothing.</summary>
    public class LineRenderer : Component
    {
        Vector3[] points = new Vector3[0];
        public Material material;
        public int positionCount => points.Length;

        public void SetColors(Color start, Color end) { }
        public void SetWidth(float start, float end) { }
        public void SetVertexCount(int count) => Array.Resize(ref points, count);
        public void SetPositions(Vector3[] positions) => Array.Copy(positions, points, Math.Min(positions.Length, points.Length));
        public Vector3 GetPosition(int index) => points[index];
    }

    /// <summary>Made by the caller for the collision messages.</summary>
    public class Collision2D
    {
        public GameObject gameObject;

        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public Transform transform => gameObject.transform;
    }
}
