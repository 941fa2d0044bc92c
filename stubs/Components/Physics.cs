// Stand-in for Unity's 2D and 3D physics components (Rigidbody2D, Collider2D family, DistanceJoint2D, Collider/BoxCollider, Collision/Collision2D): bodies move by velocity and gravity and a distance joint holds its length, but nothing collides (the host reports contacts); not Unity's code.
using System;

namespace UnityEngine
{
    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, drag, angularDrag = 0.05f, gravityScale = 1, mass = 1;
        public bool isKinematic, freezeRotation, simulated = true;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        // Torque in Force mode over one 0.02 s physics step, about a body of inertia 0.1 × mass; the result in degrees per second.
        public void AddTorque(float torque) { if (!isKinematic) angularVelocity += torque / (0.1f * mass) * 0.02f * 57.29578f; }

        // A kinematic body moves only by its velocity; a dynamic one also falls and slows by its drag.
        protected internal override void EngineTick(float dt)
        {
            if (!simulated || dt <= 0) return;
            if (!isKinematic)
            {
                velocity += Physics2D.gravity * gravityScale * dt;
                velocity *= 1f / (1f + drag * dt);
                angularVelocity *= 1f / (1f + angularDrag * dt);
            }
            if (velocity != Vector2.zero) position += velocity * dt;
            if (!freezeRotation && angularVelocity != 0) transform.rotation = Quaternion.Euler(0, 0, angularVelocity * dt) * transform.rotation;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        public bool StandInTouching; // what IsTouchingLayers answers; the host sets it
        public bool IsTouchingLayers(int layerMask = -1) => StandInTouching;
    }

    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }

    public class BoxCollider2D : Collider2D { public Vector2 size = Vector2.one; }

    public class PolygonCollider2D : Collider2D
    {
        Vector2[] pts = new Vector2[0];
        public Vector2[] points { get => (Vector2[])pts.Clone(); set => pts = (Vector2[])(value ?? new Vector2[0]).Clone(); }
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    public class DistanceJoint2D : Joint2D
    {
        public float distance = 1;
        public bool maxDistanceOnly, autoConfigureDistance;

        // Puts the connected bodies back at `distance` (no farther, with maxDistanceOnly) and drops the velocity along the joint.
        protected internal override void EngineTick(float dt)
        {
            var a = GetComponent<Rigidbody2D>();
            var b = connectedBody;
            if (a == null || b == null) return;
            Vector2 d = b.position - a.position;
            float len = d.magnitude;
            if (len < 1e-5f || (maxDistanceOnly ? len <= distance : Math.Abs(len - distance) < 1e-5f)) return;
            Vector2 n = d / len;
            if (!b.isKinematic) { b.position = a.position + n * distance; b.velocity -= n * Vector2.Dot(b.velocity - a.velocity, n); }
            else if (!a.isKinematic) { a.position = b.position - n * distance; a.velocity -= n * Vector2.Dot(a.velocity - b.velocity, n); }
        }
    }

    public class Collision2D
    {
        GameObject go;
        public Collider2D collider, otherCollider;
        public Rigidbody2D rigidbody, otherRigidbody;
        public Vector2 relativeVelocity;
        public GameObject gameObject { get => go != null ? go : collider != null ? collider.gameObject : rigidbody != null ? rigidbody.gameObject : null; set => go = value; }
        public Transform transform => gameObject != null ? gameObject.transform : null;
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;

        // The world axis-aligned box around the 8 transformed corners.
        public override Bounds bounds
        {
            get
            {
                Vector3 min = Vector3.one * float.MaxValue, max = Vector3.one * float.MinValue;
                for (int i = 0; i < 8; i++)
                {
                    var c = transform.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1)));
                    min = Vector3.Min(min, c); max = Vector3.Max(max, c);
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }
    }

    public class Collision
    {
        GameObject go;
        public Collider collider;
        public Vector3 relativeVelocity;
        public GameObject gameObject { get => go != null ? go : collider != null ? collider.gameObject : null; set => go = value; }
        public Transform transform => gameObject != null ? gameObject.transform : null;
    }
}
