// Stand-in for the Unity engine, not Unity itself: the engine's own part, which the host drives
// one frame at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every object of the loaded scenes, in the order they were made.
        /// </summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>
        /// The scenes in the build: a name and what builds it.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string activeScene = "";
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static Touch[] touches = new Touch[0];
        private static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// One frame of deltaTime seconds with these keys held and these screen points touched:
        /// Awake once for each new component, Start once for each enabled behaviour, Update on each
        /// enabled behaviour, then the contacts that began, all on objects active in their hierarchy.
        /// Destroyed objects go at the end.
        /// </summary>
        public static void Frame(float deltaTime, ICollection<KeyCode> keys, IEnumerable<Vector2> points)
        {
            Time.deltaTime = deltaTime;
            pressed.Clear();
            pressed.UnionWith(keys.Where(k => !held.Contains(k)));
            held.Clear();
            held.UnionWith(keys);
            touches = points.Select(p => new Touch { position = p }).ToArray();
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
            {
                if (behaviour.enabled && behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    Send(behaviour, "Update");
                }
            }
            Contacts();
            objects.RemoveAll(o => o.Marked(g => g.destroyed));
        }

        /// <summary>
        /// Two enabled colliders on different objects touch when their circles overlap. When they
        /// begin to, each MonoBehaviour on both objects gets OnTriggerEnter2D with the other
        /// collider if either is a trigger, else OnCollisionEnter2D.
        /// </summary>
        private static void Contacts()
        {
            List<Collider2D> colliders = Live<Collider2D>().Where(c => c.enabled).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && Vector2.Distance(Centre(a), Centre(b)) < a.radius + b.radius)
                    {
                        now.Add((a, b));
                    }
                }
            }
            List<(Collider2D, Collider2D)> begun = now.Where(pair => !contacts.Contains(pair)).ToList();
            contacts = now;
            foreach ((Collider2D a, Collider2D b) in begun)
            {
                Touch(a, b);
                Touch(b, a);
            }
        }

        private static void Touch(Collider2D self, Collider2D other)
        {
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (self.isTrigger || other.isTrigger)
                {
                    Send(behaviour, "OnTriggerEnter2D", other);
                }
                else
                {
                    Send(behaviour, "OnCollisionEnter2D", new Collision2D { collider = other });
                }
            }
        }

        private static Vector3 Centre(Collider2D collider)
        {
            return collider.transform.position + Transform.Turn(collider.offset, collider.transform.eulerAngles.z);
        }

        private static List<T> Live<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        /// <summary>
        /// Calls the message by name, as Unity does, whether it is public or private.
        /// </summary>
        private static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                try
                {
                    method.Invoke(behaviour, args);
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException);
                }
            }
        }
    }
}
