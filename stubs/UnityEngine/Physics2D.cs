// Stand-in for the Unity engine's 2D physics, plainly: bodies move by velocity (no gravity, no
// bounce), a motorised first WheelJoint2D rolls its body, axis-aligned boxes send collision and
// trigger messages, and Linecast hits boxes on the layers of a mask.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public Vector2 centerOfMass;
        public float mass = 1f, gravityScale = 1f, angularVelocity;

        /// <summary>
        /// Torque divided by mass is added whole here, whereas Unity's default force mode divides
        /// by the body's inertia and applies it over the physics step.
        /// </summary>
        public void AddTorque(float torque) => angularVelocity += torque / mass;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D body) return body;
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
    }

    public struct JointSuspension2D
    {
        public float angle;
    }

    public class WheelJoint2D : Behaviour
    {
        JointMotor2D jointMotor;
        public bool useMotor;
        public JointSuspension2D suspension;

        // Setting a motor turns it on, as the engine does.
        public JointMotor2D motor
        {
            get => jointMotor;
            set { jointMotor = value; useMotor = true; }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider;
    }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "myTerrain" };
        public static int NameToLayer(string layerName) => System.Array.IndexOf(names, layerName);
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step()
        {
            float dt = Time.deltaTime;
            foreach (Rigidbody2D body in Engine.All<Rigidbody2D>())
            {
                // Negative motor speed is forward: degrees per second on a wheel of radius 0.5.
                WheelJoint2D[] joints = body.GetComponents<WheelJoint2D>();
                if (joints.Length > 0 && joints[0].useMotor)
                    body.velocity.x = -joints[0].motor.motorSpeed * Mathf.Deg2Rad * 0.5f;
                body.transform.position += (Vector3)(body.velocity * dt);
                body.transform.localAngle += body.angularVelocity * dt;
            }

            List<BoxCollider2D> boxes = Engine.All<BoxCollider2D>().Where(b => b.enabled).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    // Only a body meets something, and never its own colliders.
                    if (a.attachedRigidbody == b.attachedRigidbody || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    bool enter = !contacts.Contains((a, b));
                    if (a.isTrigger || b.isTrigger)
                    {
                        // No OnTriggerStay2D, OnTriggerExit2D or OnCollisionExit2D is sent here,
                        // unlike Unity; a pair that stops touching just drops out of contacts.
                        if (!enter) continue;
                        Engine.SendTo(a.gameObject, "OnTriggerEnter2D", b);
                        Engine.SendTo(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        string message = enter ? "OnCollisionEnter2D" : "OnCollisionStay2D";
                        Engine.SendTo(a.gameObject, message, new Collision2D { collider = b });
                        Engine.SendTo(b.gameObject, message, new Collision2D { collider = a });
                    }
                }
            contacts = now;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            // Rotation and scale are ignored here, while Unity's box colliders turn and scale with
            // their transform.
            return Mathf.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2 && Mathf.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2;
        }

        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            // The first box in list order that crosses wins here, disabled ones included, whereas
            // Unity returns the hit nearest the start.
            foreach (BoxCollider2D box in Engine.All<BoxCollider2D>())
                if ((layerMask & (1 << box.gameObject.layer)) != 0 && Crosses(start, end, box))
                    return new RaycastHit2D { collider = box };
            return new RaycastHit2D();
        }

        // Whether the segment crosses the box, by clipping it against the box's x and y slabs.
        static bool Crosses(Vector2 start, Vector2 end, BoxCollider2D box)
        {
            Vector3 c = box.transform.position;
            float t0 = 0f, t1 = 1f;
            float[] s = { start.x, start.y }, d = { end.x - start.x, end.y - start.y };
            float[] min = { c.x - box.size.x / 2, c.y - box.size.y / 2 }, max = { c.x + box.size.x / 2, c.y + box.size.y / 2 };
            for (int axis = 0; axis < 2; axis++)
            {
                if (Mathf.Abs(d[axis]) < 1e-6f)
                {
                    if (s[axis] < min[axis] || s[axis] > max[axis]) return false;
                    continue;
                }
                float ta = (min[axis] - s[axis]) / d[axis], tb = (max[axis] - s[axis]) / d[axis];
                t0 = System.Math.Max(t0, System.Math.Min(ta, tb));
                t1 = System.Math.Min(t1, System.Math.Max(ta, tb));
                if (t0 > t1) return false;
            }
            return true;
        }
    }
}
