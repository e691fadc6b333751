// Stand-in for the part of the Unity engine that has no public call: it starts behaviours, runs
// frames (Update, Invoke, Rigidbody motion) and hands trigger entries to the trigger's scripts,
// calling their methods by name as Unity does. The example drives it; it is not Unity's code.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<(MonoBehaviour Target, string Method, double Due, int Frame)> Invokes =
            new List<(MonoBehaviour, string, double, int)>();
        static readonly HashSet<MonoBehaviour> Started = new HashSet<MonoBehaviour>();
        static readonly List<(Collider Trigger, Collider Other)> Entries = new List<(Collider, Collider)>();
        static double Now;
        static int FrameCount;

        /// <summary>
        /// Forgets every object, pending call and input, for a new scene.
        /// </summary>
        public static void Clear()
        {
            Objects.Clear();
            Invokes.Clear();
            Started.Clear();
            Entries.Clear();
            Input.Axes.Clear();
            Input.KeysDown.Clear();
        }

        /// <summary>
        /// Calls Start once on each behaviour that has not had it yet.
        /// </summary>
        public static void StartAll()
        {
            foreach (MonoBehaviour behaviour in All<MonoBehaviour>())
            {
                if (Started.Add(behaviour))
                {
                    Call(behaviour, "Start");
                }
            }
        }

        /// <summary>
        /// The key goes down in the next frame only.
        /// </summary>
        public static void Press(KeyCode key)
        {
            Input.KeysDown.Add(key);
        }

        /// <summary>
        /// The axis has this value in the next frame only.
        /// </summary>
        public static void Hold(string axisName, float value)
        {
            Input.Axes[axisName] = value;
        }

        /// <summary>
        /// The other collider enters the trigger at the start of the next frame.
        /// </summary>
        public static void Enter(Collider trigger, Collider other)
        {
            Entries.Add((trigger, other));
        }

        public static void Frame(float deltaTime)
        {
            FrameCount++;
            StartAll();
            foreach ((Collider trigger, Collider other) in Entries)
            {
                foreach (MonoBehaviour behaviour in trigger.gameObject.Components.OfType<MonoBehaviour>())
                {
                    Call(behaviour, "OnTriggerEnter", other);
                }
            }
            Entries.Clear();
            Time.deltaTime = deltaTime;
            Now += deltaTime;
            foreach (MonoBehaviour behaviour in All<MonoBehaviour>())
            {
                if (behaviour.enabled && behaviour.gameObject.activeSelf)
                {
                    Call(behaviour, "Update");
                }
            }
            // Game time adds up float frame lengths, so a call due within a millisecond is due.
            var due = Invokes.Where(i => i.Due <= Now + 0.001 && i.Frame < FrameCount).ToList();
            Invokes.RemoveAll(due.Contains);
            foreach (var invoke in due)
            {
                Call(invoke.Target, invoke.Method);
            }
            foreach (Rigidbody body in All<Rigidbody>())
            {
                body.transform.position = body.transform.position + body.velocity * deltaTime;
            }
            Input.Axes.Clear();
            Input.KeysDown.Clear();
        }

        internal static void Schedule(MonoBehaviour target, string method, float delay)
        {
            Invokes.Add((target, method, Now + delay, FrameCount));
        }

        static List<T> All<T>() => Objects.SelectMany(o => o.Components).OfType<T>().ToList();

        static void Call(MonoBehaviour target, string method, params object[] arguments)
        {
            const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            target.GetType().GetMethod(method, Any)?.Invoke(target, arguments);
        }
    }
}
