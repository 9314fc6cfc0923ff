// Stand-in for the Unity engine's input, camera and 2D physics: Input as the host sets it each
// frame, a camera whose screen and world points are the same, circle and box colliders, bodies that
// move by their velocity, point raycasts and trigger enters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static bool mouseDown;
        internal static readonly HashSet<string> keys = new HashSet<string>();
        internal static readonly List<Touch> touches = new List<Touch>();

        public static Vector3 mousePosition;
        public static int touchCount => touches.Count;

        /// <summary>
        /// Only button 0 can report a press here; Unity also reports the other mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetKeyDown(string name) => keys.Contains(name);
        public static Touch GetTouch(int index) => touches[index];

        internal static void Clear()
        {
            mouseDown = false;
            keys.Clear();
            touches.Clear();
        }
    }

    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
    }

    public abstract class Collider2D : Behaviour
    {
        internal Vector2 center => transform.position;
        internal abstract bool Contains(Vector2 point);
        internal abstract Vector2 Nearest(Vector2 point);

        /// <summary>
        /// Sizes and radii ignore the transform's scale and rotation, which Unity applies to
        /// colliders.
        /// </summary>
        internal bool Overlaps(Collider2D other)
        {
            if (other is CircleCollider2D circle) return (Nearest(circle.center) - circle.center).magnitude <= circle.radius;
            if (this is CircleCollider2D) return other.Overlaps(this);
            BoxCollider2D a = (BoxCollider2D)this, b = (BoxCollider2D)other;
            return Math.Abs(a.center.x - b.center.x) <= (a.size.x + b.size.x) / 2 && Math.Abs(a.center.y - b.center.y) <= (a.size.y + b.size.y) / 2;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool Contains(Vector2 point) => (point - center).magnitude <= radius;

        internal override Vector2 Nearest(Vector2 point)
        {
            Vector2 away = point - center;
            float distance = away.magnitude;
            return distance <= radius ? point : center + away * (radius / distance);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override bool Contains(Vector2 point) => Nearest(point).x == point.x && Nearest(point).y == point.y;

        internal override Vector2 Nearest(Vector2 point) => new Vector2(
            Math.Clamp(point.x, center.x - size.x / 2, center.x + size.x / 2),
            Math.Clamp(point.y, center.y - size.y / 2, center.y + size.y / 2));
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>
        /// Force is added straight to velocity, with no mass or time step as in Unity.
        /// </summary>
        public void AddForce(Vector2 force) => velocity = velocity + force;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Active() => Engine.components.OfType<Collider2D>().Where(Engine.Runs).ToList();

        /// <summary>With a zero direction, hits the newest active collider that holds the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored whatever its value, so this is a point test; Unity casts
            // along the direction.
            Collider2D hit = Active().LastOrDefault(c => c.Contains(origin));
            return new RaycastHit2D { collider = hit };
        }

        internal static void Step(float step)
        {
            // Bodies move by velocity alone, with no gravity, which Unity's Rigidbody2D applies by
            // default.
            foreach (Rigidbody2D body in Engine.components.OfType<Rigidbody2D>().Where(Engine.Runs).ToList())
                body.transform.position = body.transform.position + (Vector3)(body.velocity * step);
            List<Collider2D> active = Active();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < active.Count; i++)
                for (int j = i + 1; j < active.Count; j++)
                {
                    if (!active[i].Overlaps(active[j])) continue;
                    now.Add((active[i], active[j]));
                    if (!contacts.Contains((active[i], active[j]))) entered.Add((active[i], active[j]));
                }
            contacts.Clear();
            contacts.UnionWith(now);
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                if (!Engine.Runs(a) || !Engine.Runs(b)) continue;
                Send(a, b);
                if (Engine.Runs(a) && Engine.Runs(b)) Send(b, a);
            }
        }

        static void Send(Collider2D to, Collider2D other)
        {
            foreach (MonoBehaviour mb in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed && mb.gameObject.activeInHierarchy) Engine.Call(mb, "OnTriggerEnter2D", other);
        }
    }
}
