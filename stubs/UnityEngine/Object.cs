// Stand-in of the Unity engine: objects, components and behaviours, with only what the game's
// scripts call. The frame loop that drives them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only GameObjects can be copied here; Unity's Instantiate also takes a component and
            // copies its object.
            var copy = Host.Clone((GameObject)original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.AwakePending();
            return copy;
        }

        /// <summary>
        /// Only GameObjects can be destroyed here, and passing a component throws; Unity's Destroy
        /// can also remove a single component.
        /// </summary>
        public static void Destroy(Object o) => Host.destroying.Add((GameObject)o);

        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Host.Live().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
            var typed = Array.CreateInstance(type, found.Length);
            Array.Copy(found, typed, found.Length);
            return (Object[])typed;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, prefab;
        public string tag = "Untagged";
        public bool active = true;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        internal bool IsPrefab => prefab || transform.parent != null && transform.parent.gameObject.IsPrefab;

        internal bool Live => !destroyed && active && !prefab && (transform.parent == null || transform.parent.gameObject.Live);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m)
                Host.awaking.Add(m);
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

        public Collider collider => (Collider)GetComponent(typeof(Collider));

        public static GameObject Find(string name) => Host.Live().FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public bool active { get => gameObject.active; set => gameObject.active = value; }

        public AudioSource audio => (AudioSource)gameObject.GetComponent(typeof(AudioSource));

        public GUIText guiText => (GUIText)gameObject.GetComponent(typeof(GUIText));

        internal Component Copy() => (Component)MemberwiseClone();
    }

    /// <summary>A child keeps its offset from its parent; rotation and scale stay its own.</summary>
    public sealed class Transform : Component
    {
        Transform up;
        internal Vector3 local;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get => up;
            set
            {
                var world = position;
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            get => up == null ? local : up.position + local;
            set => local = up == null ? value : value - up.position;
        }

        /// <summary>
        /// Moves along world axes whatever the rotation, while Unity's Translate defaults to the
        /// object's own axes.
        /// </summary>
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Host.Run(this, routine);

        public void StartCoroutine_Auto(IEnumerator routine) => Host.Run(this, routine);

        /// <summary>
        /// Writes to standard error, while Unity's print goes to the console log through Debug.Log.
        /// </summary>
        public static void print(object message) => Console.Error.WriteLine(message);
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public sealed class Collision
    {
        public readonly GameObject gameObject;

        internal Collision(GameObject other) => gameObject = other;
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => (Camera)Host.Live().FirstOrDefault(g => g.tag == "MainCamera")?.GetComponent(typeof(Camera));

        /// <summary>Orthographic: the point's offset from the screen's centre, in units of half the
        /// screen's height, times orthographicSize; the ray looks along +z.</summary>
        public Ray ScreenPointToRay(Vector3 point)
        {
            float half = Screen.height / 2f;
            var origin = transform.position + new Vector3((point.x - Screen.width / 2f) / half * orthographicSize, (point.y - half) / half * orthographicSize, 0);
            return new Ray(origin, new Vector3(0, 0, 1));
        }
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public sealed class Material
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public class Texture : Object { }

    public sealed class Texture2D : Texture { }

    public sealed class Sprite : Object { }

    public sealed class AudioSource : Behaviour
    {
        public bool mute;

        /// <summary>
        /// Nothing is played; a line is logged unless the source is muted.
        /// </summary>
        public void Play()
        {
            if (!mute)
                Host.Tell("sound " + name);
        }
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        /// <summary>Host side: what the scripts last set.</summary>
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public sealed class ParticleEmitter : Component
    {
        public bool emit;
    }

    public sealed class GUIText : Behaviour
    {
        public string text;
    }
}
