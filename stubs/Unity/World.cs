// Stand-in for the Unity engine, not Unity: transforms, camera, box colliders, character controller
// and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Positions and rotations are world values; moving a parent does not move its children.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parent_;
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent => parent_;
        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent)
        {
            parent_?.children.Remove(this);
            parent_ = parent;
            parent?.children.Add(this);
        }

        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
    }

    /// <summary>A plain perspective camera over a 1920 x 1080 screen.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public int pixelWidth => 1920;
        public int pixelHeight => 1080;

        public static Camera main => EngineLoop.components.OfType<Camera>()
            .FirstOrDefault(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy && c.tag == "MainCamera");

        float Focal => pixelHeight / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360);

        /// <summary>z is the depth in front of the camera; negative behind it.</summary>
        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            return new Vector3(pixelWidth / 2f + p.x / p.z * Focal, pixelHeight / 2f + p.y / p.z * Focal, p.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var local = new Vector3((position.x - pixelWidth / 2f) / Focal, (position.y - pixelHeight / 2f) / Focal, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    /// <summary>An axis-aligned box around the object's position.</summary>
    public class Collider : Behaviour
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        internal Vector3 Min => transform.position + center - size / 2;
        internal Vector3 Max => transform.position + center + size / 2;

        internal bool Overlaps(Collider other)
        {
            Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
            return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
        }
    }

    /// <summary>Moves freely above a flat floor at y = 0; walls do not stop it.</summary>
    public class CharacterController : Collider
    {
        internal List<Collider> touching = new List<Collider>();
        public bool isGrounded { get; private set; }

        public CharacterController()
        {
            size = new Vector3(1, 2, 1);
        }

        public void Move(Vector3 motion)
        {
            transform.position += motion;
            float bottom = Min.y;
            isGrounded = bottom <= 0.001f;
            if (bottom < 0)
                transform.position += new Vector3(0, -bottom, 0);
        }
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest box the ray enters (not one it starts in), among the layers of the mask; trigger
        /// boxes are not hit, as with the project's "Queries Hit Triggers" setting off.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = -1)
        {
            hit = default;
            float best = maxDistance;
            foreach (Collider c in EngineLoop.components.OfType<Collider>().ToList())
            {
                if (c.destroyed || c.isTrigger || !c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0)
                    continue;
                if (Enter(ray, c, out float t, out Vector3 normal) && t < best)
                {
                    best = t;
                    hit = new RaycastHit { collider = c, point = ray.origin + ray.direction * t, normal = normal };
                }
            }
            return hit.collider != null;
        }

        /// <summary>Slab test: where the ray enters the box, and the face it enters through.</summary>
        static bool Enter(Ray ray, Collider c, out float enter, out Vector3 normal)
        {
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            Vector3 min = c.Min, max = c.Max;
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            var n = new float[3];
            for (int i = 0; i < 3; i++)
            {
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                if (float.IsNaN(t1) || float.IsNaN(t2))
                    continue;
                if (Math.Min(t1, t2) > near)
                {
                    near = Math.Min(t1, t2);
                    n = new float[3];
                    n[i] = d[i] > 0 ? -1 : 1;
                }
                far = Math.Min(far, Math.Max(t1, t2));
            }
            enter = near;
            normal = new Vector3(n[0], n[1], n[2]);
            return near > 0 && near <= far;
        }
    }
}
