// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform,
// MonoBehaviour): only the members the game's scripts call, plus AddComponent and GetComponents for
// the Player, which builds the scenes and presses the buttons.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

        public override int GetHashCode() => base.GetHashCode();

        internal Object Copy() => (Object)MemberwiseClone();

        public static GameObject Instantiate(GameObject original) => Engine.Clone(original);

        public static void Destroy(Object obj)
        {
            // Only a GameObject is destroyed, at once and with its children. Unity also destroys a
            // component passed here, and it defers destruction until the end of the current frame.
            if (obj is GameObject gameObject && gameObject != null)
                Engine.Destroy(gameObject);
        }

        /// <summary>
        /// A component argument throws InvalidCastException here, whereas Unity accepts a component
        /// and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, prefab;

        public GameObject(string name)
        {
            this.name = name;
            rectTransform = new RectTransform { gameObject = this };
            components.Add(rectTransform);
            Engine.objects.Add(this);
        }

        readonly Transform rectTransform;

        // As in Unity, a destroyed object's transform can't be reached.
        public Transform transform => destroyed
            ? throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.")
            : rectTransform;

        internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;

        // Live: in the scene, neither destroyed nor part of a prefab asset.
        internal bool live => !destroyed && !root.prefab;

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
                if (component is T match)
                    found.Add(match);
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unlike Unity, adding a component to an active object sends it no Awake here.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in Engine.Live)
                if (gameObject.name == name)
                    return gameObject;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
                position = world;
        }

        public Transform Find(string childName)
        {
            // Only a direct child whose whole name matches is found. Unity's Transform.Find also
            // accepts a path such as a/b.
            foreach (Transform child in children)
                if (child.gameObject.name == childName)
                    return child;
            return null;
        }

        public void Translate(Vector3 translation) => localPosition += translation;
    }

    public class RectTransform : Transform
    {
    }

    public class MissingReferenceException : System.Exception
    {
        public MissingReferenceException(string message) : base(message)
        {
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutine(routine);
    }
}
