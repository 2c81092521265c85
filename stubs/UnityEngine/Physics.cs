// Stand-in for Unity's physics queries: Raycast against active sphere colliders, and the plain bodies.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }
    }

    public struct RaycastHit
    {
        public float distance { get; set; }
        public Collider collider { get; set; }

        public Transform transform
        {
            get { return collider != null ? collider.transform : null; }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>A sphere centred at its transform.</summary>
    public class SphereCollider : Collider
    {
        /// <summary>
        /// The radius is used as it stands, and the sphere sits exactly at the transform's
        /// position, unlike Unity, which scales the radius by the largest axis of the world scale
        /// and adds the collider's centre offset.
        /// </summary>
        public float radius = 0.5f;
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezePosition = 14,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = float.MaxValue;
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
                {
                    continue;
                }
                foreach (SphereCollider sphere in go.GetComponents<SphereCollider>())
                {
                    if (!sphere.enabled)
                    {
                        continue;
                    }
                    // Entry distance of the ray into the sphere; a ray that starts inside misses it.
                    Vector3 toCentre = go.transform.position - origin;
                    float along = Vector3.Dot(toCentre, dir);
                    float square = sphere.radius * sphere.radius - (toCentre.sqrMagnitude - along * along);
                    if (square < 0 || toCentre.sqrMagnitude <= sphere.radius * sphere.radius)
                    {
                        continue;
                    }
                    float distance = along - Mathf.Sqrt(square);
                    if (distance >= 0 && distance <= maxDistance && distance < best)
                    {
                        best = distance;
                        hitInfo = new RaycastHit { distance = distance, collider = sphere };
                    }
                }
            }
            return best < float.MaxValue;
        }
    }
}
