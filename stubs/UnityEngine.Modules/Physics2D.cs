// Stand-in for the Unity engine's 2D physics queries: raycasts against the 2D colliders in the
// scene. Nothing is simulated; a box collider is its size and offset, scaled by its transform.
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }

        public abstract Bounds bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        public override Bounds bounds =>
            new Bounds(transform.TransformPoint(offset), Vector3.Scale(transform.lossyScale, new Vector3(size.x, size.y, 0f)));
    }

    /// <summary>A circle collider here is the box of its transform's scale.</summary>
    public class CircleCollider2D : Collider2D
    {
        public override Bounds bounds => new Bounds(transform.TransformPoint(offset), transform.lossyScale);
    }

    public struct RaycastHit2D
    {
        public Vector2 point { get; set; }
        public float distance { get; set; }
        public Collider2D collider { get; set; }
        public Transform transform => collider?.transform;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>The nearest enabled collider on a layer of layerMask that the ray meets within distance.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D hit = default;
            Vector3 dir = ((Vector3)direction).normalized;
            foreach (Collider2D collider in Object.FindObjectsOfType<Collider2D>()
                         .Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                Bounds box = collider.bounds;
                box.center = new Vector3(box.center.x, box.center.y, 0f);
                if (Physics.Enter(box, origin, dir, out float t) && t <= distance && (hit.collider == null || t < hit.distance))
                {
                    t = Mathf.Max(t, 0f);
                    hit = new RaycastHit2D { collider = collider, distance = t, point = origin + (Vector2)(dir * t) };
                }
            }
            return hit;
        }
    }
}
