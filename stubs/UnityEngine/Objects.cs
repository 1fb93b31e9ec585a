// A plain stand-in for the Unity engine (Unity 4 API), not the engine: the scene's objects, their components,
// coroutines and messages, and the player loop that the host calls once a frame. Only the members the project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(source.activeSelf);
            copy.transform.position = position;
            // Only the object's own components are copied, shallowly. Unlike Unity, which clones
            // the whole hierarchy, this stub leaves the children behind.
            foreach (Component component in source.components.Where(c => !(c is Transform)))
                copy.components.Add(component.CopyTo(copy));
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal const BindingFlags AnyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
            | BindingFlags.DoNotWrapExceptions;
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; }
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = (Transform)AddComponent(typeof(Transform));
            PlayerLoop.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// This stub only sets the flag, whereas Unity also calls OnEnable or OnDisable on the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public Component AddComponent(Type componentType)
        {
            // Unlike Unity, which calls Awake within AddComponent on an active object, this stub
            // leaves Awake to the next PlayerLoop.Frame.
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Unity 4 finds the component class by its name.
        public Component AddComponent(string className)
        {
            return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className))
                .First(t => t != null && t.IsSubclassOf(typeof(Component))));
        }

        public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
        public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        // Calls the method of that name, private ones too, on every component that has one.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, AnyMethod);
                if (method != null)
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        public static GameObject Find(string name)
        {
            return PlayerLoop.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return PlayerLoop.objects.Find(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            // Unlike Unity, this stub keeps localPosition rather than the world position, does not
            // take the child off its old parent's list, and throws when the parent is set to null.
            set { parentTransform = value; value.children.Add(this); }
        }

        public Vector3 position
        {
            // Unlike Unity, this stub ignores the parent's rotation and scale and only adds up
            // positions.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform GetChild(int index) { return children[index]; }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        readonly List<IEnumerator> routines = new List<IEnumerator>();

        // Runs the routine up to its first yield now, and on from there in the player loop.
        public void StartCoroutine(string methodName)
        {
            IEnumerator routine = (IEnumerator)GetType().GetMethod(methodName, GameObject.AnyMethod).Invoke(this, null);
            if (routine.MoveNext())
                routines.Add(routine);
        }

        internal void StepCoroutines()
        {
            foreach (IEnumerator routine in routines.ToArray())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                if ((wait == null || Time.time >= wait.until) && !routine.MoveNext())
                    routines.Remove(routine);
            }
        }

        internal void Call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, GameObject.AnyMethod);
            if (method != null)
                method.Invoke(this, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float until;
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
    }

    // The player loop: the host calls Frame once a frame, on the objects of the scene it built.
    public static class PlayerLoop
    {
        public static readonly List<GameObject> objects = new List<GameObject>();

        static List<MonoBehaviour> Active()
        {
            return objects.ToArray().Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in Active().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
            foreach (MonoBehaviour behaviour in Active().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in Active().Where(b => b.started))
                behaviour.Call("Update");
            foreach (MonoBehaviour behaviour in Active().Where(b => b.started))
                behaviour.StepCoroutines();
            GUI.drawn.Clear();
            foreach (MonoBehaviour behaviour in Active().Where(b => b.started))
                behaviour.Call("OnGUI");
        }
    }
}
