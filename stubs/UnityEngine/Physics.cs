// Stand-ins for the engine's physics types: box colliders with their bounds, triggers (the host
// reports overlaps each frame) and rigid bodies that the host moves by their velocity.
using System;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 min { get { return center - size * 0.5f; } }
        public Vector3 max { get { return center + size * 0.5f; } }

        public bool Contains(Vector3 p)
        {
            Vector3 a = min, b = max;
            return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
        }

        public bool Intersects(Bounds other)
        {
            Vector3 a = min, b = max, c = other.min, d = other.max;
            return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// The world-space box that holds the rotated, scaled collider.
        /// </summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 half = Vector3.Scale(size, transform.lossyScale) * 0.5f;
                Quaternion r = transform.rotation;
                Vector3 ex = r * new Vector3(half.x, 0f, 0f), ey = r * new Vector3(0f, half.y, 0f), ez = r * new Vector3(0f, 0f, half.z);
                Vector3 extents = new Vector3(
                    Math.Abs(ex.x) + Math.Abs(ey.x) + Math.Abs(ez.x),
                    Math.Abs(ex.y) + Math.Abs(ey.y) + Math.Abs(ez.y),
                    Math.Abs(ex.z) + Math.Abs(ey.z) + Math.Abs(ez.z));
                return new Bounds(transform.TransformPoint(center), extents * 2f);
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;

        /// <summary>
        /// A force over one physics step of 0.02 seconds.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            velocity += force * 0.02f;
        }
    }

    public static class Physics
    {
        public static float defaultContactOffset = 0.01f;
    }

    public struct LayerMask
    {
        private static readonly string[] _names = new string[32];

        static LayerMask()
        {
            _names[0] = "Default";
        }

        /// <summary>
        /// The host's call: names a layer, as the project's settings do.
        /// </summary>
        public static void DefineLayer(int layer, string name)
        {
            _names[layer] = name;
        }

        public static int NameToLayer(string name)
        {
            return Array.IndexOf(_names, name);
        }
    }
}
