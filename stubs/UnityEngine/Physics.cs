// Stand-in for the Unity engine, which cannot be had here: axis-aligned box colliders, ray and box
// casts against them, trigger enters, and rigidbodies that move by their velocity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box at position + center, size times localScale.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal (Vector3 min, Vector3 max) Bounds(Vector3 grow)
        {
            var middle = transform.position + center;
            var half = Vector3.Scale(size, transform.localScale) * 0.5f + grow;
            return (middle - half, middle + half);
        }
    }

    /// <summary>
    /// Only velocity moves a body here, with no gravity, drag or collision response, whereas
    /// Unity's Rigidbody falls under gravity by default.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public float distance;
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public static class Physics
    {
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary>
        /// The default mask of -1 here includes layer 2, which Unity's default raycast layers leave
        /// out.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = -1) =>
            Cast(origin, Vector3.zero, direction, out hitInfo, maxDistance, layerMask);

        /// <summary>The same ray against boxes grown by halfExtents; the orientation is not used, as the boxes are axis-aligned.</summary>
        public static bool BoxCast(Vector3 center, Vector3 halfExtents, Vector3 direction, out RaycastHit hitInfo, Quaternion orientation, float maxDistance = Mathf.Infinity, int layerMask = -1) =>
            Cast(center, halfExtents, direction, out hitInfo, maxDistance, layerMask);

        /// <summary>The nearest enabled box on a layer in the mask, skipping any box that holds the origin.</summary>
        static bool Cast(Vector3 origin, Vector3 grow, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            var dir = direction.normalized;
            foreach (var box in Engine.Components<BoxCollider>())
            {
                if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
                var (min, max) = box.Bounds(grow);
                float near = 0f, far = Mathf.Infinity;
                var normal = Vector3.zero;
                bool inside = true, miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    inside &= origin[i] > min[i] && origin[i] < max[i];
                    if (dir[i] == 0f) { miss = origin[i] < min[i] || origin[i] > max[i]; continue; }
                    float enter = (min[i] - origin[i]) / dir[i], exit = (max[i] - origin[i]) / dir[i];
                    if (enter > exit) (enter, exit) = (exit, enter);
                    if (enter > near)
                    {
                        near = enter;
                        normal = new Vector3(i == 0 ? 1f : 0f, i == 1 ? 1f : 0f, i == 2 ? 1f : 0f) * (dir[i] > 0f ? -1f : 1f);
                    }
                    if (exit < far) far = exit;
                    miss = near > far;
                }
                if (inside || miss || near > maxDistance || (hitInfo.collider && near >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { collider = box, point = origin + dir * near, normal = normal, distance = near };
            }
            return hitInfo.collider;
        }

        /// <summary>One physics step: rigidbodies move by their velocity, then trigger enters are sent.</summary>
        internal static void Simulate(float step)
        {
            foreach (var body in Engine.Components<Rigidbody>()) body.transform.position += body.velocity * step;

            var boxes = Engine.Components<BoxCollider>().Where(b => b.enabled).ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var pair = (boxes[i], boxes[j]);
                    // Here a trigger enter needs no Rigidbody, whereas Unity sends OnTriggerEnter
                    // only when at least one of the pair has one.
                    if ((!boxes[i].isTrigger && !boxes[j].isTrigger) || !Overlap(boxes[i], boxes[j])) continue;
                    now.Add(pair);
                    if (touching.Contains(pair)) continue;
                    Enter(boxes[i], boxes[j]);
                    Enter(boxes[j], boxes[i]);
                }
            touching = now;

            void Enter(BoxCollider box, BoxCollider other)
            {
                // Only enabled behaviours get the message here, whereas Unity also sends trigger
                // messages to disabled MonoBehaviours.
                foreach (var c in box.gameObject.components.OfType<MonoBehaviour>().Where(c => c.enabled).ToList()) Engine.Send(c, "OnTriggerEnter", other);
            }
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            var (aMin, aMax) = a.Bounds(Vector3.zero);
            var (bMin, bMax) = b.Bounds(Vector3.zero);
            for (int i = 0; i < 3; i++)
                if (aMax[i] <= bMin[i] || bMax[i] <= aMin[i]) return false;
            return true;
        }
    }
}
