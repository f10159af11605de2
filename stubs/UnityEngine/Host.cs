// Stand-in of the Unity engine: the frame loop, coroutines, physics and scene loads, and the
// host-side surface through which the example and the tests play it (scenes, input, one frame,
// what was drawn and heard).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Scene builders by name; a builder makes the scene's objects.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        /// <summary>The pointer in screen pixels from the bottom left, and button 0.</summary>
        public static Vector3 pointer;
        public static bool pressed;
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        /// <summary>Scene loads, sounds played, addresses opened and quit, as they happen.</summary>
        public static readonly List<string> events = new List<string>();
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> awaking = new List<MonoBehaviour>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static string loading;
        static readonly List<(Rect rect, string what)> labels = new List<(Rect, string)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double wake)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static double clock;

        /// <summary>A clean engine: no objects, time running, input released, the random sequence
        /// from its start, PlayerPrefs read again from its file.</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToList())
                Remove(g);
            awaking.Clear();
            destroying.Clear();
            labels.Clear();
            events.Clear();
            keys.Clear();
            touching.Clear();
            pressed = Input.wasPressed = quit = false;
            loading = scene = null;
            clock = 0;
            Time.timeScale = 1;
            Random.numbers = new System.Random(1);
            PlayerPrefs.Open();
        }

        public static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out var build))
            {
                Console.Error.WriteLine("no scene " + name);
                return;
            }
            foreach (var g in objects.ToList())
                if (!Kept(g))
                    Remove(g);
            touching.Clear();
            scene = name;
            Tell("load " + name);
            build();
            AwakePending();
        }

        /// <summary>One frame of 1/60 s of game time times timeScale: Start, physics, Update,
        /// coroutines, OnGUI, then what was destroyed goes and a requested scene loads.</summary>
        public static void Frame()
        {
            clock += Time.deltaTime;
            var live = Live().ToList();
            foreach (var m in Behaviours(live))
                if (!m.started && m.enabled && m.gameObject.Live)
                {
                    m.started = true;
                    Send(m, "Start");
                }
            Touch();
            foreach (var m in Behaviours(live))
                if (m.started && m.enabled && m.gameObject.Live)
                    Send(m, "Update");
            // Only WaitForSeconds delays a routine here. Any other yielded value, including
            // another coroutine, resumes it on the next frame, whereas Unity waits for a yielded
            // coroutine to finish.
            var due = routines.FindAll(r => clock >= r.wake - 1e-9);
            routines.RemoveAll(r => clock >= r.wake - 1e-9);
            foreach (var (owner, routine, _) in due)
                if (!owner.destroyed)
                    Step(owner, routine);
            labels.Clear();
            // OnGUI runs once a frame here, while Unity calls it once for each GUI event, usually
            // several times a frame.
            foreach (var m in Behaviours(Live().ToList()))
                if (m.started && m.enabled)
                    Send(m, "OnGUI");
            Input.wasPressed = pressed;
            foreach (var g in destroying.ToList())
                Remove(g);
            destroying.Clear();
            if (loading != null)
            {
                var name = loading;
                loading = null;
                Load(name);
            }
        }

        /// <summary>What the last frame drew: labels, GUIText texts, visible sprites.</summary>
        public static IEnumerable<string> Drawn()
        {
            foreach (var (rect, what) in labels)
                yield return "label " + what + " " + rect;
            foreach (var g in Live().ToList())
                foreach (var c in g.components)
                    if (c is GUIText text && text.enabled)
                        yield return "text " + text.text;
                    else if (c is SpriteRenderer sprite && sprite.enabled && sprite.sprite != null)
                        yield return "sprite " + sprite.sprite.name + " " + g.transform.position;
        }

        /// <summary>Where an object's box shows on the screen, through the main camera.</summary>
        public static Vector3 ScreenPoint(GameObject g)
        {
            var cam = Camera.main;
            float half = Screen.height / 2f;
            var p = g.transform.position + ((g.collider as BoxCollider)?.center ?? default) - cam.transform.position;
            return new Vector3(Screen.width / 2f + p.x / cam.orthographicSize * half, half + p.y / cam.orthographicSize * half, 0);
        }

        /// <summary>Marks an object as a prefab: it gets no messages and no physics, and
        /// Instantiate copies it.</summary>
        public static GameObject Prefab(GameObject g)
        {
            g.prefab = true;
            return g;
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.Live);

        internal static IEnumerable<BoxCollider> Boxes() => Live().SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled);

        static List<MonoBehaviour> Behaviours(List<GameObject> live) => live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static void Tell(string what)
        {
            events.Add(what);
            Console.WriteLine(what);
        }

        internal static void Draw(Rect rect, string what)
        {
            if (what != null)
                labels.Add((rect, what));
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine) => Step(owner, routine);

        static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                    routines.Add((owner, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }

        /// <summary>Calls a message method found by name, public or private; one that returns
        /// IEnumerator runs as a coroutine. A script's exception is printed and the frame goes on.</summary>
        static void Send(MonoBehaviour m, string name, params object[] args)
        {
            var key = (m.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = m.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null)
                return;
            try
            {
                if (method.Invoke(m, args) is IEnumerator routine)
                    Run(m, routine);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        static void SendAll(GameObject g, string name, object arg)
        {
            if (g.Live)
                foreach (var m in g.components.OfType<MonoBehaviour>().ToList())
                    Send(m, name, arg);
        }

        internal static void AwakePending()
        {
            while (awaking.Count > 0)
            {
                var batch = awaking.ToList();
                awaking.Clear();
                foreach (var m in batch)
                    if (!m.destroyed && !m.gameObject.IsPrefab)
                        Send(m, "Awake");
            }
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            copy.transform.parent = parent;
            copy.transform.local = original.transform.local;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.rotation = original.transform.rotation;
            foreach (var c in original.components)
                if (!(c is Transform))
                {
                    var k = c.Copy();
                    if (k is MonoBehaviour m)
                        m.started = false;
                    copy.Attach(k);
                }
            foreach (var child in original.transform.children.ToList())
                Clone(child.gameObject, copy.transform);
            return copy;
        }

        static bool Kept(GameObject g) => g.kept || g.transform.parent != null && Kept(g.transform.parent.gameObject);

        static void Remove(GameObject g)
        {
            if (g.destroyed)
                return;
            g.destroyed = true;
            foreach (var c in g.components)
                c.destroyed = true;
            objects.Remove(g);
            routines.RemoveAll(r => r.owner.gameObject == g);
            foreach (var child in g.transform.children.ToList())
                Remove(child.gameObject);
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 ca = a.transform.position + a.center, cb = b.transform.position + b.center;
            for (int axis = 0; axis < 3; axis++)
                if (Math.Abs(ca[axis] - cb[axis]) >= (a.size[axis] + b.size[axis]) / 2)
                    return false;
            return true;
        }

        /// <summary>Pairs of boxes that start to overlap get OnTriggerEnter (where either is a
        /// trigger) or OnCollisionEnter, once, on each object's own scripts; triggers that stop
        /// overlapping get OnTriggerExit.</summary>
        static void Touch()
        {
            // Any two enabled boxes on different live objects meet here, with no Rigidbody needed
            // and nothing pushed apart. In Unity one of the pair needs a Rigidbody for these
            // messages, and solid colliders block each other.
            var boxes = Boxes().ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            var entering = new List<(BoxCollider a, BoxCollider b)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var pair = boxes[i].id < boxes[j].id ? (boxes[i], boxes[j]) : (boxes[j], boxes[i]);
                    if (boxes[i].gameObject == boxes[j].gameObject || !Overlap(boxes[i], boxes[j]))
                        continue;
                    now.Add(pair);
                    if (!touching.Contains(pair))
                        entering.Add(pair);
                }
            var leaving = touching.Where(p => !now.Contains(p) && boxes.Contains(p.Item1) && boxes.Contains(p.Item2)).ToList();
            touching = now;
            foreach (var (a, b) in entering)
                if (a.isTrigger || b.isTrigger)
                {
                    SendAll(a.gameObject, "OnTriggerEnter", b);
                    SendAll(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    SendAll(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject));
                    SendAll(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject));
                }
            foreach (var (a, b) in leaving)
                if (a.isTrigger || b.isTrigger)
                {
                    SendAll(a.gameObject, "OnTriggerExit", b);
                    SendAll(b.gameObject, "OnTriggerExit", a);
                }
        }
    }
}
