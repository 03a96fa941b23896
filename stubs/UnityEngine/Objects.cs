// Stand-in for the Unity engine (not Unity itself): scene objects, components and transforms,
// with only the members that the game, the example host and the tests call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal static List<(Object o, float t)> pending = new List<(Object o, float t)>();

        /// <summary>
        /// Copies only the root's components, with no children, ignores rotation and sends no
        /// Awake. Unity clones the whole hierarchy and runs Awake on the clone.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var o = (GameObject)original;
            var c = new GameObject(o.name + "(Clone)");
            foreach (var k in o.components)
            {
                if (k is Transform) continue;
                var copy = k.Copy();
                copy.gameObject = c;
                c.components.Add(copy);
            }
            c.SetActive(o.activeSelf);
            c.transform.position = position;
            return c;
        }

        public static void Destroy(Object o, float delay = 0) => pending.Add((o, Time.time + delay));

        /// <summary>
        /// Only a GameObject is removed here, and a component passed in is ignored; Unity destroys
        /// components too.
        /// </summary>
        public static void DestroyImmediate(Object o)
        {
            if (!(o is GameObject g) || g.destroyed) return;
            g.destroyed = true;
            GameObject.all.Remove(g);
            foreach (Transform child in g.transform) DestroyImmediate(child.gameObject);
            g.transform.parent = null;
        }

        public static void DontDestroyOnLoad(Object o) { }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public static GameObject Find(string name) => all.Find(o => o.name == name && o.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public Animation animation => GetComponent<Animation>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Renderer renderer => GetComponent<Renderer>();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component, IEnumerable
    {
        List<Transform> children = new List<Transform>();
        Transform p;
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get => p;
            set { p?.children.Remove(this); p = value; value?.children.Add(this); }
        }

        public Vector3 position
        {
            // Adds up the parents' offsets only. Unity also applies the parents' rotation and
            // scale.
            get => p == null ? localPosition : p.position + localPosition;
            set => localPosition = p == null ? value : value - p.position;
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }
}
