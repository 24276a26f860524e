// Stand-in for the game engine's object model (UnityEngine): objects, components, behaviours and
// the transform hierarchy. Plain: only what the game's scripts call. EngineLoop runs the messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        readonly int id = ++lastId;
        internal bool destroyed;
        public virtual string name { get; set; }
        public int GetInstanceID() { return id; }
        internal virtual bool alive { get { return !destroyed; } }
        public static implicit operator bool(Object o) { return o != null && o.alive; }
        public static void Destroy(Object o) { EngineLoop.destroyed.Add(o); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineLoop.objects.Add(this);
        }

        public bool activeInHierarchy { get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { activeSelf = value; }
        public bool CompareTag(string value) { return tag == value; }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (component is Collider2D box && GetComponent<SpriteRenderer>() is SpriteRenderer renderer && renderer.sprite)
                box.size = renderer.sprite.size;
            return component;
        }

        public static GameObject Find(string name) { return EngineLoop.Active().FirstOrDefault(o => o.name == name); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return EngineLoop.Active().Where(o => o.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool alive { get { return !destroyed && gameObject.alive; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal int stage; // 0 new, 1 awake, 2 started

        public void Invoke(string methodName, float time) { EngineLoop.Schedule(this, methodName, time); }
        public void StartCoroutine(IEnumerator routine) { EngineLoop.Resume(this, routine); }
        public static void print(object message) { Console.WriteLine(message); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
            set { localPosition = parentTransform ? value - parentTransform.position : value; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 keep = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = keep;
            }
        }

        public Transform root { get { return parentTransform ? parentTransform.root : this; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
    }
}
