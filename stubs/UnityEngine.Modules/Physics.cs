// Stand-in for the Unity engine's 3D physics queries: rays, planes, layers and casts against the
// colliders in the scene. Nothing is simulated; a collider is its transform's box (a unit cube
// scaled, as the engine's default box collider).
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }

        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct Plane
    {
        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        public Vector3 normal { get; set; }
        public float distance { get; set; }

        /// <summary>False when the ray runs parallel to the plane or starts past it.</summary>
        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, normal);
            if (Math.Abs(along) < 1e-6f)
            {
                enter = 0f;
                return false;
            }
            enter = (-Vector3.Dot(ray.origin, normal) - distance) / along;
            return enter > 0f;
        }
    }

    public struct LayerMask
    {
        private static readonly string[] BuiltIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

        public int value { get; set; }

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        /// <summary>The engine's built-in layers; a project's own layers are not defined here (-1).</summary>
        public static int NameToLayer(string layerName) => Array.IndexOf(BuiltIn, layerName);
    }

    public class Collider : Component
    {
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        private const int IgnoreRaycastLayer = 2;

        /// <summary>
        /// Sweeps a sphere along the ray and hits the nearest collider's box; as in the engine,
        /// a collider that the sphere already overlaps at the start is not hit.
        /// </summary>
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            foreach (Collider collider in Object.FindObjectsOfType<Collider>().Where(c => c.gameObject.layer != IgnoreRaycastLayer))
            {
                Bounds box = collider.bounds;
                Bounds swept = new Bounds(box.center, box.size + Vector3.one * (2f * radius));
                if (Enter(swept, origin, dir, out float t) && t > 0f && (hitInfo.collider == null || t < hitInfo.distance))
                {
                    Vector3 centre = origin + dir * t;
                    Vector3 min = box.min, max = box.max;
                    hitInfo = new RaycastHit
                    {
                        distance = t,
                        collider = collider,
                        point = new Vector3(Mathf.Clamp(centre.x, min.x, max.x), Mathf.Clamp(centre.y, min.y, max.y),
                            Mathf.Clamp(centre.z, min.z, max.z)),
                    };
                }
            }
            return hitInfo.collider != null;
        }

        /// <summary>Where the ray enters the box (slab test); false if it misses.</summary>
        internal static bool Enter(Bounds box, Vector3 origin, Vector3 dir, out float enter)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-9f)
                {
                    if (origin[i] < box.min[i] || origin[i] > box.max[i])
                    {
                        enter = 0f;
                        return false;
                    }
                    continue;
                }
                float a = (box.min[i] - origin[i]) / dir[i], b = (box.max[i] - origin[i]) / dir[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            enter = near;
            return near <= far && far >= 0f;
        }
    }
}
