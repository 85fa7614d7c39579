// Stand-in for the Unity engine (UnityEngine Rigidbody, Collider, BoxCollider, Collision, ContactPoint, ForceMode):
// a rigidbody (mass 1, no gravity) moves by its velocity each fixed step; Engine detects overlapping collider bounds.
using System;

namespace UnityEngine {
    /// <summary>
    /// Gives rigidbodies only a velocity that forces and explosions add to, and gives colliders
    /// world bounds built from their transform, so Engine can test them for overlap.
    /// </summary>
    public enum ForceMode {
        Force = 0,
        Impulse = 1,
        VelocityChange = 2,
        Acceleration = 5
    }

    public class Rigidbody : Component {
        [SerializeField] Vector3 m_Velocity;
        [SerializeField] bool m_IsKinematic;

        public Vector3 velocity {
            get => m_Velocity;
            set => m_Velocity = value;
        }

        public bool isKinematic {
            get => m_IsKinematic;
            set => m_IsKinematic = value;
        }

        public void AddForce(Vector3 force, ForceMode mode) {
            if (m_IsKinematic)
                return;
            // Unity divides Force and Impulse by the rigidbody's mass, but this stub does not, so
            // Force acts as Acceleration and Impulse acts as VelocityChange.
            bool continuous = mode == ForceMode.Force || mode == ForceMode.Acceleration;
            m_Velocity += continuous ? force * Time.fixedDeltaTime : force;
        }

        // An impulse away from the explosion, weaker with distance (no torque, no rotation here).
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) {
            Vector3 d = transform.position - explosionPosition;
            float dist = d.magnitude;
            if (explosionRadius > 0f && dist > explosionRadius)
                return;
            float k = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
            AddForce(d.normalized * explosionForce * k * Time.fixedDeltaTime, ForceMode.Impulse);
        }

        // Rotation is not simulated.
        public void AddTorque(Vector3 torque, ForceMode mode) { }
    }

    public class Collider : Component {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] bool m_IsTrigger;

        public bool enabled {
            get => m_Enabled;
            set => m_Enabled = value;
        }

        public bool isTrigger {
            get => m_IsTrigger;
            set => m_IsTrigger = value;
        }

        /// The nearest Rigidbody on this object or a parent.
        public Rigidbody attachedRigidbody {
            get {
                for (Transform t = transform; (object)t != null; t = t.parentT) {
                    Rigidbody rb = t.go.GetComponent<Rigidbody>();
                    if ((object)rb != null)
                        return rb;
                }
                return null;
            }
        }

        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider {
        [SerializeField] Vector3 m_Center;
        [SerializeField] Vector3 m_Size = Vector3.one;

        public Vector3 center {
            get => m_Center;
            set => m_Center = value;
        }

        public Vector3 size {
            get => m_Size;
            set => m_Size = value;
        }

        // The axis-aligned box around the rotated, scaled box.
        public override Bounds bounds {
            get {
                Transform t = transform;
                Quaternion r = t.rotation;
                Vector3 h = Vector3.Scale(m_Size, t.lossyScale) * 0.5f;
                Vector3 ax = r * new Vector3(h.x, 0f, 0f), ay = r * new Vector3(0f, h.y, 0f), az = r * new Vector3(0f, 0f, h.z);
                Vector3 e = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                    Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                    Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
                return new Bounds(t.TransformPoint(m_Center), e * 2f);
            }
        }
    }

    public struct ContactPoint {
        internal Vector3 m_Point;

        public Vector3 point => m_Point;
    }

    public class Collision {
        internal Collider other;
        internal ContactPoint[] contactPoints;

        public Collider collider => other;
        public GameObject gameObject => other.gameObject;
        public ContactPoint[] contacts => contactPoints;
    }
}
