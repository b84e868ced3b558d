// Stand-in for the Unity engine (UnityEngine), not the engine itself: only the members that this
// project's scripts call, with the lifecycle they rely on, plus PlayerLoop.RunFrame, through which
// the host runs one frame. Objects live in memory; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

    /// <summary>
    /// There is no overloaded == here, so a destroyed object still compares unequal to null, unlike
    /// Unity, where it compares equal.
    /// </summary>
    public class Object {
        public string name { get; set; }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) {
            // DestroyNow acts on GameObjects only, so a component passed here stays on its object;
            // Unity would remove it.
            PlayerLoop.destroyQueue.Add(obj);
        }

        /// <summary>
        /// Copies the whole hierarchy under parent, named name + "(Clone)", keeping activeSelf. Public
        /// fields are copied; references into the copied hierarchy point at the copies.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent) {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map) {
                if (pair.Key is Component && !(pair.Key is Transform)) {
                    // Only public fields are copied, and only nulls, strings, engine objects,
                    // lists and value types; Unity also copies private fields marked
                    // SerializeField and nested serializable classes.
                    foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
                        object value = field.GetValue(pair.Key);
                        if (value == null || value is string || value is Object || value is IList || field.FieldType.IsValueType) {
                            field.SetValue(pair.Value, CopyValue(value, map));
                        }
                    }
                }
            }
            copy.transform.parent = parent;
            copy.SetActive(original.activeSelf);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map) {
            var copy = new GameObject(original.name);
            copy.SetActive(false);
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components) {
                map[component] = copy.AddComponent(component.GetType());
            }
            foreach (Transform child in original.transform.children) {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.parent = copy.transform;
                childCopy.SetActive(child.gameObject.activeSelf);
            }
            return copy;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map) {
            Object unityObject = value as Object;
            if (unityObject != null) {
                Object copy;
                return map.TryGetValue(unityObject, out copy) ? copy : unityObject;
            }
            Array array = value as Array;
            if (array != null) {
                Array arrayCopy = (Array)array.Clone();
                for (int i = 0; i < arrayCopy.Length; i++) {
                    arrayCopy.SetValue(CopyValue(arrayCopy.GetValue(i), map), i);
                }
                return arrayCopy;
            }
            IList list = value as IList;
            if (list != null) {
                IList listCopy = (IList)Activator.CreateInstance(list.GetType());
                foreach (object item in list) {
                    listCopy.Add(CopyValue(item, map));
                }
                return listCopy;
            }
            return value;
        }
    }

    public sealed class GameObject : Object {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        internal bool destroyed;

        public Transform transform { get; private set; }

        public GameObject(string name) {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            roots.Add(this);
        }

        public bool activeSelf {
            get { return active; }
        }

        public bool activeInHierarchy {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Awake (the first time) and OnEnable run on each behaviour that becomes active, OnDisable on
        /// each that becomes inactive.
        /// </summary>
        public void SetActive(bool value) {
            if (active == value) {
                return;
            }
            bool before = activeInHierarchy;
            active = value;
            if (before != activeInHierarchy) {
                PlayerLoop.Propagate(this, value);
            }
        }

        /// <summary>
        /// Transform is not kept in components, so GetComponent&lt;Transform&gt;() gives null here,
        /// unlike Unity, which returns the transform.
        /// </summary>
        public T GetComponent<T>() where T : class {
            foreach (Component component in components) {
                T found = component as T;
                if (found != null) {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type) {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour) {
                PlayerLoop.Enable((MonoBehaviour)component);
            }
            return component;
        }

        /// <summary>
        /// Sees active objects only.
        /// </summary>
        public static GameObject Find(string name) {
            // Compares whole names only, so a path such as "A/B" finds nothing, whereas Unity's
            // GameObject.Find follows such a path.
            foreach (GameObject root in roots.ToArray()) {
                GameObject found = FindActive(root, name);
                if (found != null) {
                    return found;
                }
            }
            return null;
        }

        static GameObject FindActive(GameObject gameObject, string name) {
            if (!gameObject.activeSelf) {
                return null;
            }
            if (gameObject.name == name) {
                return gameObject;
            }
            foreach (Transform child in gameObject.transform.children) {
                GameObject found = FindActive(child.gameObject, name);
                if (found != null) {
                    return found;
                }
            }
            return null;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }

        public Transform transform {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component {
        internal bool awoken;
        internal bool started;
    }

    public class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform mParent;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        internal Transform() {
        }

        public Transform parent {
            get { return mParent; }
            // localPosition is kept as it is; Unity's parent setter keeps the world position
            // instead and changes localPosition.
            set {
                bool before = gameObject.activeInHierarchy;
                if (mParent == null) {
                    GameObject.roots.Remove(gameObject);
                } else {
                    mParent.children.Remove(this);
                }
                mParent = value;
                if (mParent == null) {
                    GameObject.roots.Add(gameObject);
                } else {
                    mParent.children.Add(this);
                }
                if (before != gameObject.activeInHierarchy) {
                    PlayerLoop.Propagate(gameObject, !before);
                }
            }
        }

        public int childCount {
            get { return children.Count; }
        }

        public Transform GetChild(int index) {
            return children[index];
        }

        /// <summary>
        /// Finds a child by name, or a descendant by a path such as "A/B"; inactive ones too.
        /// </summary>
        public Transform Find(string path) {
            Transform current = this;
            foreach (string part in path.Split('/')) {
                current = current.children.Find(child => child.gameObject.name == part);
                if (current == null) {
                    return null;
                }
            }
            return current;
        }
    }

    public struct Vector3 {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Random {
        static System.Random random = new System.Random();

        /// <summary>
        /// Seeds System.Random, so a seed draws other numbers than Unity's own generator would;
        /// numbers the tests draw after InitState depend on this sequence.
        /// </summary>
        public static void InitState(int seed) {
            random = new System.Random(seed);
        }

        /// <summary>
        /// max is excluded.
        /// </summary>
        public static int Range(int min, int max) {
            return max <= min ? min : random.Next(min, max);
        }
    }

    public static class Time {
        public static float time { get; internal set; }
    }

    public static class Mathf {
        public static float Abs(float f) {
            return Math.Abs(f);
        }
    }

    public static class Application {
        /// <summary>
        /// Raised by Quit; the host ends the program on it.
        /// </summary>
        public static event Action quitting;

        public static void Quit() {
            if (quitting != null) {
                quitting();
            }
        }
    }

    /// <summary>
    /// The engine's player loop, run by the host one frame at a time.
    /// </summary>
    public static class PlayerLoop {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();

        /// <summary>
        /// Pending Starts (those that a Start brings in too), then Updates, then the destroys of this
        /// frame; then Time.time moves on by deltaTime.
        /// </summary>
        public static void RunFrame(float deltaTime) {
            bool started = true;
            while (started) {
                started = false;
                foreach (MonoBehaviour behaviour in behaviours.ToArray()) {
                    if (!behaviour.started && behaviour.gameObject.activeInHierarchy && behaviours.Contains(behaviour)) {
                        behaviour.started = true;
                        Call(behaviour, "Start");
                        started = true;
                    }
                }
            }
            // Only Start and Update are called; LateUpdate, FixedUpdate and coroutines, which
            // Unity runs, never run here.
            foreach (MonoBehaviour behaviour in behaviours.ToArray()) {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy && behaviours.Contains(behaviour)) {
                    Call(behaviour, "Update");
                }
            }
            foreach (Object obj in destroyQueue.ToArray()) {
                DestroyNow(obj);
            }
            destroyQueue.Clear();
            Time.time += deltaTime;
        }

        internal static void Enable(MonoBehaviour behaviour) {
            if (!behaviour.awoken) {
                behaviour.awoken = true;
                behaviours.Add(behaviour);
                Call(behaviour, "Awake");
            }
            Call(behaviour, "OnEnable");
        }

        internal static void Propagate(GameObject gameObject, bool active) {
            foreach (Component component in gameObject.components.ToArray()) {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour == null) {
                    continue;
                }
                if (active) {
                    Enable(behaviour);
                } else {
                    Call(behaviour, "OnDisable");
                }
            }
            foreach (Transform child in gameObject.transform.children.ToArray()) {
                if (child.gameObject.activeSelf) {
                    Propagate(child.gameObject, active);
                }
            }
        }

        /// <summary>
        /// Calls OnDisable through Propagate but never OnDestroy, which Unity calls on the
        /// behaviours of a destroyed object.
        /// </summary>
        static void DestroyNow(Object obj) {
            GameObject gameObject = obj as GameObject;
            if (gameObject == null || gameObject.destroyed) {
                return;
            }
            if (gameObject.activeInHierarchy) {
                Propagate(gameObject, false);
            }
            if (gameObject.transform.parent != null) {
                gameObject.transform.parent.children.Remove(gameObject.transform);
            }
            GameObject.roots.Remove(gameObject);
            Forget(gameObject);
        }

        static void Forget(GameObject gameObject) {
            gameObject.destroyed = true;
            foreach (Component component in gameObject.components) {
                behaviours.Remove(component as MonoBehaviour);
            }
            foreach (Transform child in gameObject.transform.children) {
                Forget(child.gameObject);
            }
        }

        /// <summary>
        /// Lifecycle and event methods are found by name, private ones too, as the engine does; false
        /// where the target has no such method.
        /// </summary>
        internal static bool Call(object target, string methodName) {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null) {
                return false;
            }
            try {
                method.Invoke(target, null);
            } catch (TargetInvocationException e) {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement {

    /// <summary>
    /// Has no members here; Unity's SceneManager loads and queries scenes.
    /// </summary>
    public static class SceneManager {
    }
}
