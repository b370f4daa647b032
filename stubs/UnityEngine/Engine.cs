// Stand-in for the Unity engine's player loop: the frame loop (Awake, Start, Update), coroutines on
// simulated game time, Instantiate/Destroy and scene loading. The host (the Player) registers the
// scenes, loads the first one and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // Game time runs in fixed frames of 1/30 s.
        public const float FrameTime = 1f / 30;

        // Scene builders by name, registered by the host.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        // Exceptions thrown by the scripts, as Unity logs them; the frame goes on.
        public static readonly List<Exception> Exceptions = new List<Exception>();

        // Names of the clips played, for the host to show.
        public static readonly List<string> Sounds = new List<string>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int frame;
        static string sceneToLoad;
        static AsyncOperation sceneLoading;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int resumeFrame;
            public float resumeTime;
            public bool done;
        }

        internal static float time => frame * FrameTime;

        // Live scene objects, parents before their children.
        public static IEnumerable<GameObject> Live =>
            objects.Where(o => o.live && o.transform.parent == null).SelectMany(Tree).ToList();

        static IEnumerable<GameObject> Tree(GameObject gameObject) =>
            new[] { gameObject }.Concat(gameObject.transform.children.SelectMany(c => Tree(c.gameObject)));

        static List<MonoBehaviour> Behaviours =>
            Live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // Marks a scene-built object as a prefab asset: no messages, not found by GameObject.Find.
        public static GameObject Prefab(GameObject root)
        {
            root.prefab = true;
            return root;
        }

        public static void Reset()
        {
            foreach (GameObject gameObject in objects)
                gameObject.destroyed = true;
            objects.Clear();
            routines.Clear();
            Exceptions.Clear();
            Sounds.Clear();
            sceneToLoad = null;
            frame = 0;
            PlayerPrefs.DeleteAll();
        }

        // Unloads every scene object not kept by DontDestroyOnLoad, builds the named scene and wakes it.
        public static void LoadScene(string name)
        {
            foreach (GameObject gameObject in objects.ToList())
                if (!gameObject.destroyed && !gameObject.root.kept)
                    Destroy(gameObject);
            Scenes[name]();
            foreach (MonoBehaviour behaviour in Behaviours.Where(b => !b.gameObject.root.kept))
                Send(behaviour, "Awake");
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Ceiling(seconds / FrameTime - 0.001); n > 0; n--)
                Frame();
        }

        public static void Frame()
        {
            frame++;
            foreach (MonoBehaviour behaviour in Behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours.Where(b => b.started))
                if (!behaviour.destroyed)
                    Send(behaviour, "Update");
            foreach (Routine routine in routines.ToList())
                if (routine.owner.destroyed)
                    routine.done = true;
                else if (!routine.done && frame >= routine.resumeFrame && time >= routine.resumeTime - 0.0001f)
                    Step(routine);
            routines.RemoveAll(r => r.done);
            foreach (GameObject gameObject in Live)
                gameObject.GetComponent<Animator>()?.Tick();
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                LoadScene(name);
                sceneLoading.isDone = true;
            }
        }

        internal static AsyncOperation RequestScene(string name)
        {
            if (!Scenes.ContainsKey(name))
                throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            sceneToLoad = name;
            return sceneLoading = new AsyncOperation();
        }

        public static void Report(Exception exception)
        {
            Exceptions.Add(exception);
            Console.Error.WriteLine(exception.GetType().Name + ": " + exception.Message + "\n" + exception.StackTrace);
        }

        static void Send(MonoBehaviour behaviour, string message)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
                messages[(type, message)] = method = type.GetMethod(message,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                // Only a parameterless method is found and its return value is dropped. A Start or
                // other message written as an IEnumerator therefore never runs its body here,
                // whereas Unity runs such a Start as a coroutine.
                method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception exception)
            {
                Report(exception);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        internal static void StopCoroutine(IEnumerator body)
        {
            foreach (Routine routine in routines)
                if (routine.body == body)
                    routine.done = true;
        }

        // Runs the coroutine up to its next yield: null or 0 resume next frame, WaitForSeconds once
        // that much game time has passed (at least the next frame).
        static void Step(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                {
                    routine.done = true;
                    return;
                }
            }
            catch (Exception exception)
            {
                Report(exception);
                routine.done = true;
                return;
            }
            routine.resumeFrame = frame + 1;
            // Any other yielded value, such as a nested IEnumerator or another coroutine, also
            // resumes on the next frame. Unity would wait for a nested coroutine to finish first.
            routine.resumeTime = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        internal static void Destroy(GameObject gameObject)
        {
            List<GameObject> parts = Tree(gameObject).ToList();
            gameObject.transform.SetParent(null, false);
            foreach (GameObject part in parts)
            {
                part.destroyed = true;
                foreach (Component component in part.components)
                    component.destroyed = true;
                objects.Remove(part);
            }
        }

        // A deep copy of the object, its children and components, named "<name>(Clone)". References
        // inside the copied hierarchy point at the copies, as in Unity.
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(original, copies);
            clone.name = original.name + "(Clone)";
            clone.transform.localPosition = original.transform.position;
            foreach (Component component in copies.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(component, Remap(field.GetValue(component), copies));
            if (clone.live)
                foreach (MonoBehaviour behaviour in Tree(clone).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                    Send(behaviour, "Awake");
            return clone;
        }

        static GameObject CloneTree(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject clone = new GameObject(original.name);
            copies[original] = clone;
            copies[original.transform] = clone.transform;
            clone.transform.localPosition = original.transform.localPosition;
            foreach (Component component in original.components.Skip(1))
            {
                // MemberwiseClone copies every field, private and non-serialized ones included,
                // while Unity's Instantiate copies only serialized state. Remap below maps only
                // direct references and arrays, not references inside a List as Unity does.
                Component copy = (Component)component.Copy();
                copy.gameObject = clone;
                if (copy is MonoBehaviour behaviour)
                    behaviour.started = false;
                clone.components.Add(copy);
                copies[component] = copy;
            }
            foreach (Transform child in original.transform.children)
                CloneTree(child.gameObject, copies).transform.SetParent(clone.transform, false);
            return clone;
        }

        static object Remap(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object reference && copies.TryGetValue(reference, out Object copy))
                return copy;
            if (value is Array array)
            {
                Array arrayCopy = (Array)array.Clone();
                for (int i = 0; i < arrayCopy.Length; i++)
                    arrayCopy.SetValue(Remap(arrayCopy.GetValue(i), copies), i);
                return arrayCopy;
            }
            return value;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }
}
