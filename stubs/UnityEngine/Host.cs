// Stand-in for the Unity engine's host side, not part of its API: the scene, the frame loop and the
// input a device would give. A start program or a test builds a level here, feeds input and runs
// frames. A script's exception is not caught.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Every frame lasts exactly 1/60 s before time scaling, where Unity's frame time varies
        /// from frame to frame.
        /// </summary>
        public const float FrameSeconds = 1 / 60f;

        // The active scene's objects; prefabs are set aside out of it.
        public static readonly List<GameObject> Scene = new List<GameObject>();
        // The level names, by index, and what loads one: called after the frame that asks for it.
        public static string[] Levels = new string[0];
        public static Action<string> Loader;
        // What OnGUI drew in the last frame.
        public static readonly List<string> Buttons = new List<string>();
        // Game time, in seconds.
        public static float time;

        static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        static readonly List<Repetition> repetitions = new List<Repetition>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        class Repetition
        {
            public MonoBehaviour behaviour;
            public string method;
            public float next, rate;
        }

        // Empties the scene, as a level load does.
        public static void Clear()
        {
            foreach (var g in Scene.ToArray()) Kill(g);
            doomed.Clear();
            repetitions.Clear();
            touching.Clear();
            Buttons.Clear();
        }

        public static void Prefab(GameObject prefab)
        {
            Scene.Remove(prefab);
            foreach (var child in prefab.transform.children) Prefab(child.gameObject);
        }

        public static void Touch(float x, float y)
        {
            // A touch that no frame has seen yet is still beginning.
            var phase = Input.current.Length == 0 || Input.current[0].phase == TouchPhase.Began ? TouchPhase.Began : TouchPhase.Moved;
            Input.current = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
        }

        public static void Lift() => EndTouch(TouchPhase.Ended);
        public static void Cancel() => EndTouch(TouchPhase.Canceled);

        static void EndTouch(TouchPhase phase)
        {
            if (Input.current.Length > 0) Input.current[0].phase = phase;
        }

        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector2(x, y);
            Input.down = true;
        }

        public static void Key(KeyCode key) => Input.key = key;

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameSeconds); i > 0; i--) Step();
        }

        public static void Step()
        {
            Time.deltaTime = FrameSeconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (var b in Active<MonoBehaviour>())
            {
                if (b && b.enabled && !b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            if (Input.down) GUILayer.Under(Input.mousePosition)?.SendMessage("OnMouseDown");
            Each("Update");
            foreach (var r in repetitions.ToArray())
            {
                if (r.behaviour && r.next <= time && r.behaviour.gameObject.activeInHierarchy)
                {
                    r.next += r.rate;
                    Call(r.behaviour, r.method);
                }
            }
            Physics();
            Buttons.Clear();
            Each("OnGUI");
            foreach (var d in doomed.Where(d => d.at <= time).ToArray())
            {
                doomed.Remove(d);
                Kill(d.obj);
            }
            Input.up = Input.down;
            Input.down = false;
            Input.key = null;
            Input.current = Input.current.Where(t => t.phase < TouchPhase.Ended)
                .Select(t => new Touch { position = t.position, phase = TouchPhase.Stationary }).ToArray();
            var level = Application.pending;
            Application.pending = null;
            if (level != null) Loader(level);
        }

        // Each body moves by its velocity; boxes that begin to overlap, one of them with a body,
        // send OnCollisionEnter2D to both.
        static void Physics()
        {
            // Unlike Unity's 2D physics, there is no gravity and no push-back: a body moves by its
            // velocity alone, and overlapping boxes pass through each other.
            foreach (var body in Active<Rigidbody2D>()) body.transform.position += body.velocity * Time.deltaTime;
            var boxes = Active<BoxCollider2D>();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            var entered = new List<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Length; i++)
            {
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    var (a, b) = (boxes[i], boxes[j]);
                    if (!(a.rigidbody2D || b.rigidbody2D) || !Overlap(a, b, p => p.x) || !Overlap(a, b, p => p.y)) continue;
                    now.Add((a, b));
                    now.Add((b, a));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            }
            touching = now;
            foreach (var (a, b) in entered)
            {
                a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
            }
        }

        /// <summary>
        /// Boxes are tested as axis-aligned, with rotation ignored, while Unity turns a box
        /// collider with its transform.
        /// </summary>
        static bool Overlap(BoxCollider2D a, BoxCollider2D b, Func<Vector3, float> axis) =>
            2 * Math.Abs(axis(a.transform.position) - axis(b.transform.position))
            < axis(a.size) * Math.Abs(axis(a.transform.localScale)) + axis(b.size) * Math.Abs(axis(b.transform.localScale));

        static void Each(string method)
        {
            foreach (var b in Active<MonoBehaviour>())
            {
                if (b && b.enabled && b.started && b.gameObject.activeInHierarchy) Call(b, method);
            }
        }

        internal static T[] Active<T>() => Scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        // Calls a script's own method by name, if it has one.
        internal static void Call(MonoBehaviour b, string method, object argument = null)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            var arguments = m.GetParameters().Length == 0 ? null : new[] { argument };
            m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        internal static void Repeat(MonoBehaviour b, string method, float delay, float rate) =>
            repetitions.Add(new Repetition { behaviour = b, method = method, next = time + delay, rate = rate });

        internal static void Destroy(Object obj, float delay) => doomed.Add((obj, time + delay));

        // An object already destroyed, such as a child of one destroyed before it, is passed over.
        static void Kill(Object obj)
        {
            if (obj.destroyed) return;
            obj.destroyed = true;
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            var g = (GameObject)obj;
            Scene.Remove(g);
            foreach (var child in g.transform.children.ToArray()) Kill(child.gameObject);
            g.SendMessage("OnDestroy");
            foreach (var part in g.components) part.destroyed = true;
        }

        // Clones the object that holds the original, with its children and components, into the
        // scene; references inside the copy point into the copy.
        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Copy(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.parent = null;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var o in map.Values)
            {
                for (var type = o.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(o) is Object target && map.TryGetValue(target, out var mapped)) f.SetValue(o, mapped);
                    }
                }
            }
            foreach (var g in map.Values.OfType<GameObject>())
            {
                Scene.Add(g);
                // Only Awake is called on the copies, and it also runs on an inactive copy; Unity
                // calls Awake only on active objects and follows it with OnEnable.
                foreach (var b in g.components.OfType<MonoBehaviour>().ToArray()) Call(b, "Awake");
            }
            return map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)source.Clone();
            map[source] = copy;
            copy.components = source.components.Select(c => (Component)(map[c] = (Component)c.Clone())).ToList();
            copy.transform.children = source.transform.children.Select(c => Copy(c.gameObject, map).transform).ToList();
            return copy;
        }
    }
}
