// Stand-in for Unity's physics and player loop (not Unity itself): axis-aligned boxes, gravity,
// resting on solid boxes, enter messages, and the frame order Awake, Start, then FixedUpdate with
// the physics step, Update, OnGUI and the delayed Destroys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        Vector3 force;

        /// <summary>Taken at the next fixed step.</summary>
        public void AddForce(float x, float y, float z) => force += new Vector3(x, y, z);

        internal void Step(float dt)
        {
            velocity += new Vector3(0, -9.81f * dt, 0) + force * (dt / mass);
            force = new Vector3();
            transform.position += velocity * dt;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public static class PlayerLoop
    {
        static float fixedTime;
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        /// <summary>Empties the scene and the engine's state, as a new start of the program does.</summary>
        public static void Reset()
        {
            GameObject.all.Clear();
            Object.pending.Clear();
            contacts.Clear();
            Time.time = fixedTime = 0;
            Application.targetFrameRate = -1;
            GUI.skin = new GUISkin();
            GUI.drawn.Clear();
            AudioListener.volume = 1;
            PlayerPrefs.Reload();
        }

        static IEnumerable<T> Active<T>() where T : Component =>
            GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        static void Send(Component c, string message, object arg = null)
        {
            MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        static void SendAll(string message)
        {
            foreach (var s in Active<MonoBehaviour>())
                if (s.enabled && !s.gameObject.destroyed) Send(s, message);
        }

        /// <summary>
        /// Awake and Start reach only the behaviours present at this call. Unity also runs Awake on
        /// components added later and Start before their first Update.
        /// </summary>
        public static void Start()
        {
            SendAll("Awake");
            SendAll("Start");
        }

        public static void Frame()
        {
            float rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
            float now = Time.time + 1 / rate;
            Time.deltaTime = Time.fixedDeltaTime;
            while (fixedTime + Time.fixedDeltaTime <= now + 1e-5f)
            {
                Time.time = fixedTime += Time.fixedDeltaTime;
                SendAll("FixedUpdate");
                Physics();
            }
            Time.time = now;
            Time.deltaTime = 1 / rate;
            SendAll("Update");
            GUI.drawn.Clear();
            // OnGUI runs once per frame here, while Unity calls it several times per frame, once
            // for each GUI event such as layout and repaint.
            SendAll("OnGUI");
            foreach (var d in Object.pending.Where(d => d.t <= now).ToList())
            {
                Object.DestroyImmediate(d.o);
                Object.pending.Remove(d);
            }
            Input.keys.Clear();
            Input.touches.Clear();
            GUI.click = null;
        }

        /// <summary>
        /// Only objects with a Rigidbody move and are tested, as unrotated boxes pushed only
        /// upward, with no friction. Only enter messages are sent, unlike Unity, which also sends
        /// stay and exit.
        /// </summary>
        static void Physics()
        {
            var touching = new HashSet<(Collider, Collider)>();
            var boxes = Active<BoxCollider>();
            foreach (var body in Active<Rigidbody>())
            {
                body.Step(Time.fixedDeltaTime);
                var a = body.GetComponent<BoxCollider>();
                if (a == null) continue;
                foreach (var b in boxes)
                {
                    if (b.gameObject == body.gameObject || !Overlap(a, b, out float lift)) continue;
                    if (!b.isTrigger && body.velocity.y <= 0)
                    {
                        body.transform.position += new Vector3(0, lift, 0);
                        body.velocity.y = 0;
                    }
                    touching.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    string message = b.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter";
                    Tell(a, b, message);
                    Tell(b, a, message);
                }
            }
            contacts = touching;
        }

        static void Tell(Collider self, Collider other, string message)
        {
            object arg = message == "OnTriggerEnter" ? other : new Collision { gameObject = other.gameObject };
            foreach (var s in self.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(s, message, arg);
        }

        /// <summary>lift: how far a must rise to rest on top of b.</summary>
        static bool Overlap(BoxCollider a, BoxCollider b, out float lift)
        {
            Vector3 pa = a.transform.position + a.center, pb = b.transform.position + b.center;
            lift = pb.y + b.size.y / 2 - (pa.y - a.size.y / 2);
            return Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x
                && Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y
                && Math.Abs(pa.z - pb.z) * 2 < a.size.z + b.size.z;
        }
    }
}
