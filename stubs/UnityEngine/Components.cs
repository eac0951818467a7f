// Stand-in for the Unity engine (not Unity's code): camera, audio, animator, 2D physics, line renderer, particles
// and sprites, with only the behaviour the game relies on. Nothing is drawn; what a player would hear is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // One screen pixel is one world unit.
    public class Camera : Behaviour
    {
        public float aspect => (float)Screen.width / Screen.height;
        /// <summary>
        /// In this stub both conversions return their argument unchanged, unlike Unity, which maps
        /// between screen and world through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class Sprite : Object
    {
        public Rect rect;
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0));
    }

    public class Material : Object { }

    public class AudioClip : Object
    {
        public float length;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip sound)
        {
            if (sound != null && !mute && !AudioListener.pause) Console.WriteLine($"♪ {name}: {sound.name}");
        }

        /// <summary>
        /// Stop does nothing in this stub, unlike Unity, where it halts the playing clip.
        /// </summary>
        public void Stop() { }
    }

    // Bools only. Host side: AddEvent stands in for an animation clip that ends with an event, sent half a second
    // after its bool turns true.
    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly List<string[]> clipEvents = new List<string[]>();

        public void AddEvent(string boolName, string message) => clipEvents.Add(new[] { boolName, message });
        public bool GetBool(string boolName) => bools.TryGetValue(boolName, out var v) && v;

        public void SetBool(string boolName, bool value)
        {
            if (GetBool(boolName) == value) return;
            bools[boolName] = value;
            Console.WriteLine($"{name}: {boolName} = {value}");
            if (value)
                foreach (var e in clipEvents.Where(e => e[0] == boolName)) Engine.events.Add((Engine.time + 0.5, this, e[1]));
        }

        public IEnumerable<string> TrueBools => bools.Where(p => p.Value).Select(p => p.Key);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public abstract class Collider2D : Behaviour
    {
        internal abstract (Vector2 min, Vector2 max) Box();
        internal abstract bool Contains(Vector2 p);

        internal bool Overlaps(Collider2D o)
        {
            var (a, b) = (Box(), o.Box());
            return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;
        Vector2 Center => transform.position;
        internal override (Vector2, Vector2) Box() => (new Vector2(Center.x - size.x / 2, Center.y - size.y / 2), new Vector2(Center.x + size.x / 2, Center.y + size.y / 2));
        internal override bool Contains(Vector2 p) => Math.Abs(p.x - Center.x) <= size.x / 2 && Math.Abs(p.y - Center.y) <= size.y / 2;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        Vector2 Center => transform.position;
        internal override (Vector2, Vector2) Box() => (new Vector2(Center.x - radius, Center.y - radius), new Vector2(Center.x + radius, Center.y + radius));
        internal override bool Contains(Vector2 p) => (p.x - Center.x) * (p.x - Center.x) + (p.y - Center.y) * (p.y - Center.y) <= radius * radius;
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];
        IEnumerable<Vector2> World => points.Select(p => new Vector2(p.x + transform.position.x, p.y + transform.position.y));
        internal override (Vector2, Vector2) Box() => (new Vector2(World.Min(p => p.x), World.Min(p => p.y)), new Vector2(World.Max(p => p.x), World.Max(p => p.y)));

        internal override bool Contains(Vector2 p)
        {
            var w = World.ToArray();
            bool inside = false;
            for (int i = 0, j = w.Length - 1; i < w.Length; j = i++)
                if ((w[i].y > p.y) != (w[j].y > p.y) && p.x < (w[j].x - w[i].x) * (p.y - w[i].y) / (w[j].y - w[i].y) + w[i].x) inside = !inside;
            return inside;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // A point cast (direction zero): the enabled collider containing the point that is drawn on top, the last in scene order.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D
        {
            collider = Engine.Objects().SelectMany(g => g.components.OfType<Collider2D>()).LastOrDefault(c => c.enabled && c.Contains(origin)),
        };
    }

    public class LineRenderer : Component
    {
        public Material material;
        public readonly List<Vector3> points = new List<Vector3>();

        public void SetVertexCount(int count)
        {
            while (points.Count > count) points.RemoveAt(points.Count - 1);
            while (points.Count < count) points.Add(Vector3.zero);
        }

        public void SetPosition(int index, Vector3 position) => points[index] = position;
        /// <summary>
        /// These ignore their arguments in this stub, unlike Unity, where they set the line's width
        /// and colours.
        /// </summary>
        public void SetWidth(float start, float end) { }
        public void SetColors(Color32 start, Color32 end) { }
    }

    // Alive for one second after it is made.
    public class ParticleSystem : Component
    {
        [NonSerialized] readonly double born = Engine.time;
        public bool IsAlive() => Engine.time - born < 1;
    }
}
