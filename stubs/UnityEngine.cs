// Stand-in for the Unity engine, the host program: a scene of GameObjects and components, the
// lifecycle that Host.Step drives, and the value types the scripts use. Nothing is drawn and no
// physics runs; the renderer, audio, video and physics components only hold what is set on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only null counts as false in this stub; in Unity a destroyed object also compares false.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

        /// <summary>
        /// Only a GameObject can be copied here, since anything else fails the cast; Unity's
        /// Instantiate also accepts a component and copies it along with its object.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Host.Clone((GameObject)(Object)original);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation is ignored, as Quaternion holds nothing in this stub; Unity sets the
            // copy's rotation too.
            T copy = Instantiate(original);
            ((GameObject)(Object)copy).transform.position = position;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool inScene;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] components) : this(name, true, components) { }

        internal GameObject(string name, bool inScene, params Type[] types)
        {
            this.name = name;
            this.inScene = inScene;
            Attach(new Transform());
            if (inScene) Host.scene.Add(this);
            foreach (Type type in types) AddComponent(type);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            Attach(component);
            if (component is MonoBehaviour behaviour && inScene && activeInHierarchy) Host.Enable(behaviour);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            if (component is Transform newTransform)
            {
                if (transform != null)
                {
                    newTransform.parent = transform.parent;
                    foreach (Transform child in transform.children.ToList()) child.parent = newTransform;
                    transform.parent = null;
                    components.Remove(transform);
                }
                transform = newTransform;
                components.Insert(0, newTransform);
            }
            else components.Add(component);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (inScene && wasActive != activeInHierarchy) Activate(value);
        }

        private void Activate(bool value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (value) Host.Enable(behaviour);
                else if (behaviour.enabled) Host.Call(behaviour, "OnDisable");
            }
            foreach (Transform child in transform.children.ToList())
            {
                if (child.gameObject.activeSelf) child.gameObject.Activate(value);
            }
        }

        /// <summary>Calls the named method, private ones too, on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                received |= Host.Call(behaviour, methodName, args);
            }
            // Throws when no behaviour has the method; Unity's SendMessage, with its default of
            // requiring a receiver, logs an error instead.
            if (!received) throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component GetComponent(string type) => gameObject.GetComponent(type);
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // Sums parent positions only; Unity's world position also applies the parents'
            // rotation and scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
            }
        }

        public Transform GetChild(int index) => children[index];
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(routine);
    }

    public class ScriptableObject : Object { }

    public class YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal float resumeAt;
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    /// <summary>
    /// The host's part, which Unity itself plays in the game: the scene, the frame step, prefabs.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>An object outside the scene, as a prefab asset is: it only serves Instantiate.</summary>
        public static GameObject Prefab(string name, params Type[] components) => new GameObject(name, false, components);

        public static void Clear()
        {
            scene.Clear();
            coroutines.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Input.axes.Clear();
            Input.keysHeld.Clear();
            Input.keysUp.Clear();
            EventSystems.EventSystem.current = null;
        }

        /// <summary>
        /// Runs frames: Start once before a component's first Update, then Update and FixedUpdate,
        /// then the coroutines that are due. Keys released are released for one frame only.
        /// </summary>
        public static void Step(int frames = 1, float deltaTime = 0.02f)
        {
            for (int frame = 0; frame < frames; frame++)
            {
                Time.deltaTime = deltaTime;
                Time.time += deltaTime;
                List<MonoBehaviour> live = scene.Where(g => g.activeInHierarchy)
                    .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
                foreach (MonoBehaviour behaviour in live.Where(b => !b.started))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                foreach (MonoBehaviour behaviour in live) Call(behaviour, "Update");
                // FixedUpdate runs once a frame, after Update, here; Unity runs it on its own
                // fixed timestep, before Update, zero or more times a frame.
                foreach (MonoBehaviour behaviour in live) Call(behaviour, "FixedUpdate");
                foreach (Coroutine coroutine in coroutines.ToList())
                {
                    if (Time.time >= coroutine.resumeAt) Resume(coroutine);
                }
                Input.keysUp.Clear();
            }
        }

        internal static Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        private static void Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext()) coroutines.Remove(coroutine);
            else if (coroutine.routine.Current is WaitForSeconds wait) coroutine.resumeAt = Time.time + wait.seconds;
            else coroutine.resumeAt = 0f;
        }

        internal static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.awake)
            {
                behaviour.awake = true;
                Call(behaviour, "Awake");
            }
            if (behaviour.enabled) Call(behaviour, "OnEnable");
        }

        internal static bool Call(object target, string methodName, params object[] args)
        {
            MethodInfo method = target.GetType()
                .GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            return method != null;
        }

        /// <summary>
        /// A new object with a copy of each component: serialized (public) fields copied by value,
        /// lists, arrays and serializable classes deep, references to Unity objects kept.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            // Copies only this object's components, so its children are not cloned; Unity's
            // Instantiate copies the whole hierarchy beneath the object.
            foreach (Component component in original.components)
            {
                Component copy = (Component)Activator.CreateInstance(component.GetType());
                CopyFields(component, copy);
                clone.Attach(copy);
            }
            if (clone.activeInHierarchy)
            {
                foreach (MonoBehaviour behaviour in clone.components.OfType<MonoBehaviour>().ToList()) Enable(behaviour);
            }
            return clone;
        }

        private static void CopyFields(object source, object target)
        {
            foreach (FieldInfo field in source.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                field.SetValue(target, Copy(field.GetValue(source)));
            }
        }

        private static object Copy(object value)
        {
            if (value == null || value is Object || value is string || value.GetType().IsValueType) return value;
            if (value is Array array)
            {
                Array arrayCopy = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++) arrayCopy.SetValue(Copy(array.GetValue(i)), i);
                return arrayCopy;
            }
            object copy = Activator.CreateInstance(value.GetType());
            if (value is IList list)
            {
                foreach (object item in list) ((IList)copy).Add(Copy(item));
            }
            else CopyFields(value, copy);
            return copy;
        }
    }
}
