// Stand-in for the game engine's built-in components (UnityEngine): sprites, 2D box colliders and
// their queries, the orthographic camera, animator, particles and sound. A play prints what plays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        internal readonly Vector3 size;
        public Sprite(string name, float width, float height) { this.name = name; size = new Vector3(width, height, 0); }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
        public Bounds bounds { get { return Scaled(transform, sprite ? sprite.size : Vector3.zero); } }

        internal static Bounds Scaled(Transform transform, Vector3 size)
        {
            // Only the object's own localScale counts here. Unity's bounds are world-space, so a
            // parent's scale or any rotation would change them.
            return new Bounds(transform.position, new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, 0));
        }
    }

    public class Collider2D : Behaviour
    {
        /// <summary>
        /// Every collider here is 1 by 1 times the object's scale, whatever its sprite. Unity fits
        /// a BoxCollider2D added beside a SpriteRenderer to the sprite's size.
        /// </summary>
        internal Vector3 size = new Vector3(1, 1, 0);
        public Bounds bounds { get { return SpriteRenderer.Scaled(transform, size); } }
    }

    public class BoxCollider2D : Collider2D { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapCircleAll(Vector3 point, float radius)
        {
            return EngineLoop.Colliders().Where(c =>
            {
                Bounds b = c.bounds;
                float dx = point.x - Mathf.Clamp(point.x, b.min.x, b.max.x), dy = point.y - Mathf.Clamp(point.y, b.min.y, b.max.y);
                return dx * dx + dy * dy <= radius * radius;
            }).ToArray();
        }

        /// <summary>Every collider on the ray's infinite line from origin, nearest first.</summary>
        public static RaycastHit2D[] RaycastAll(Vector3 origin, Vector3 direction)
        {
            List<(float distance, Collider2D collider)> hits = new List<(float, Collider2D)>();
            foreach (Collider2D c in EngineLoop.Colliders())
            {
                float near = 0, far = float.PositiveInfinity;
                Bounds b = c.bounds;
                if (Slab(origin.x, direction.x, b.min.x, b.max.x, ref near, ref far) && Slab(origin.y, direction.y, b.min.y, b.max.y, ref near, ref far))
                    hits.Add((near, c));
            }
            return hits.OrderBy(h => h.distance).Select(h => new RaycastHit2D { collider = h.collider }).ToArray();
        }

        static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (direction == 0) return origin >= min && origin <= max;
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// The screen is fixed at 800 by 600 pixels here, whereas Unity takes it from the display
        /// or render target.
        /// </summary>
        public int pixelWidth = 800, pixelHeight = 600;
        public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(); } }
        float unitsPerPixel { get { return 2 * orthographicSize / pixelHeight; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - pixelWidth / 2f) * unitsPerPixel, c.y + (p.y - pixelHeight / 2f) * unitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / unitsPerPixel + pixelWidth / 2f, (p.y - c.y) / unitsPerPixel + pixelHeight / 2f, p.z - c.z);
        }
    }

    public class AnimationClip : Object
    {
        public AnimationClip(string name) { this.name = name; }
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName) { Console.WriteLine(name + " plays animation " + stateName); }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
        public void Play() { Console.WriteLine("sound: " + clip.name + (loop ? " (loop)" : "")); }
    }
}
