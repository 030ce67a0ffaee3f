// Stand-in for the Unity engine: objects, components, messages and the life cycle that Unity runs them in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() =>
            GameObject.All.Where(go => go.activeInHierarchy).SelectMany(go => go.Components.OfType<T>()).ToArray();

        public static void DestroyImmediate(Object obj)
        {
            // Passing a component makes this cast throw InvalidCastException here, whereas Unity's
            // DestroyImmediate removes that component.
            var go = (GameObject)obj;
            if (go.activeInHierarchy)
                go.Disable();
            go.Destroyed = true;
            foreach (var child in go.transform.children.ToList())
                DestroyImmediate(child.gameObject);
            foreach (var behaviour in go.Behaviours.Where(b => b.Awoken))
                behaviour.Send("OnDestroy");
            go.transform.SetParent(null);
            GameObject.All.Remove(go);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> Components = new List<Component>();
        internal bool Woken, Destroyed;
        private bool _active = true;

        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            Woken = !SceneManager.Loading;
            transform = AddComponent<Transform>();
            All.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf => _active;

        public bool activeInHierarchy => _active && !Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal IEnumerable<MonoBehaviour> Behaviours => Components.OfType<MonoBehaviour>().ToList();

        private IEnumerable<GameObject> ActiveChildren => transform.children.Select(t => t.gameObject).Where(go => go.activeSelf).ToList();

        public static GameObject Find(string name) => All.FirstOrDefault(go => go.activeInHierarchy && go.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => All.Where(go => go.activeInHierarchy && go.tag == tag).ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            Components.Add(component);
            if (component is MonoBehaviour behaviour && Woken && activeInHierarchy)
                behaviour.Wake();
            return component;
        }

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => SelfAndActiveChildren().SelectMany(go => go.Components.OfType<T>()).ToArray();

        private IEnumerable<GameObject> SelfAndActiveChildren() =>
            new[] { this }.Concat(ActiveChildren.SelectMany(go => go.SelfAndActiveChildren()));

        /// <summary>
        /// A message that no behaviour handles passes silently here, whereas Unity's SendMessage
        /// logs an error by default.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var behaviour in Behaviours)
                behaviour.Send(methodName);
        }

        public void SetActive(bool value)
        {
            if (value == _active)
                return;
            if (!value && activeInHierarchy && !SceneManager.Loading)
                Disable();
            _active = value;
            if (value && activeInHierarchy && !SceneManager.Loading)
                Wake(true);
        }

        internal void Wake(bool children)
        {
            Woken = true;
            foreach (var behaviour in Behaviours)
                behaviour.Wake();
            if (children)
                foreach (var child in ActiveChildren)
                    child.Wake(true);
        }

        internal void Disable()
        {
            foreach (var behaviour in Behaviours)
            {
                PlayerLoop.StopCoroutines(behaviour);
                if (behaviour.Awoken && behaviour.enabled)
                    behaviour.Send("OnDisable");
            }
            foreach (var child in ActiveChildren)
                child.Disable();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get; private set; }

        public Vector3 position
        {
            // This ignores the parents' localScale, which Unity's position applies.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Moves this transform under another, keeping its local position and rotation.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            // Unity's one-argument SetParent keeps the world position instead.
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool Awoken, Started;
        private bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value)
                    return;
                _enabled = value;
                if (Awoken && gameObject.activeInHierarchy && !SceneManager.Loading)
                    Send(value ? "OnEnable" : "OnDisable");
            }
        }

        public static void print(object message) => Console.WriteLine(message);

        /// <summary>
        /// Returns nothing here, so there is no Coroutine to yield on or stop, whereas Unity's
        /// StartCoroutine returns one.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);

        internal void Wake()
        {
            if (!Awoken)
            {
                Awoken = true;
                Send("Awake");
            }
            if (enabled && gameObject.activeInHierarchy)
                Send("OnEnable");
        }

        /// <summary>
        /// Calls the named message, public or private, on this class or the nearest base class that has it.
        /// </summary>
        internal void Send(string message)
        {
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(this, null);
                    return;
                }
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    /// <summary>
    /// The host's side: runs frames of 0.02 s as Unity does, and the coroutines started in them.
    /// </summary>
    public static class PlayerLoop
    {
        private class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Steps;
            public int Frame;
            public float Until;
        }

        private static readonly List<Routine> _routines = new List<Routine>();

        public static void RunFrame()
        {
            Time.frameCount++;
            var behaviours = GameObject.All.Where(go => go.activeInHierarchy).SelectMany(go => go.Behaviours).Where(b => b.enabled).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.Started))
            {
                behaviour.Started = true;
                behaviour.Send("Start");
            }
            // FixedUpdate runs exactly once per frame here, just before Update, whereas Unity runs
            // it at its own fixed rate, zero or more times a frame.
            foreach (var message in new[] { "FixedUpdate", "Update" })
                foreach (var behaviour in behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy))
                    behaviour.Send(message);
            foreach (var routine in _routines.ToList())
                if (routine.Frame < Time.frameCount && Time.time + 0.001f >= routine.Until && _routines.Remove(routine))
                    Step(routine);
            Camera.main?.CheckVisibility();
            Input.EndFrame();
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps) => Step(new Routine { Owner = owner, Steps = steps });

        internal static void StopCoroutines(MonoBehaviour owner) => _routines.RemoveAll(r => r.Owner == owner);

        private static void Step(Routine routine)
        {
            if (!routine.Steps.MoveNext())
                return;
            routine.Frame = Time.frameCount;
            // Here, any other yielded value, including a nested enumerator, resumes next frame.
            // Unity runs a yielded IEnumerator or Coroutine to its end first.
            routine.Until = Time.time + ((routine.Steps.Current as WaitForSeconds)?.Seconds ?? 0);
            _routines.Add(routine);
        }
    }
}
