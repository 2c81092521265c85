// Stand-in for the Unity player loop: scenes, the life cycle messages, frames, coroutines, Invoke.
// The host (host/) builds the scenes in code and drives it; nothing here is Unity's public API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        class Scene
        {
            public string name;
            public Action build;
        }

        class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
        }

        static readonly List<Scene> scenes = new List<Scene>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int sleeping;
        static bool assetMode;
        static int pendingLevel = -1;

        /// <summary>Length of one frame in seconds, before Time.timeScale.</summary>
        public static float frameTime = 0.02f;
        public static bool quitRequested;
        public static int loadedLevel = -1;
        public static string loadedLevelName = "";

        /// <summary>Forgets every scene, object and timer, as a new run of the player would.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            scenes.Clear();
            objects.Clear();
            coroutines.Clear();
            timers.Clear();
            destroyQueue.Clear();
            loads.Clear();
            sleeping = 0;
            assetMode = false;
            pendingLevel = -1;
            quitRequested = false;
            loadedLevel = -1;
            loadedLevelName = "";
            Time.Reset();
            AudioListener.pause = false;
            Input.Reset();
            PlayerPrefs.Reload();
        }

        /// <summary>Adds a scene built by code; its index is the order of adding.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add(new Scene { name = name, build = build });
        }

        /// <summary>Objects made inside build are assets (prefabs): never found, never updated.</summary>
        public static void BuildAssets(Action build)
        {
            assetMode = true;
            sleeping++;
            try
            {
                build();
            }
            finally
            {
                sleeping--;
                assetMode = false;
            }
        }

        public static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(go => !go.destroyed).ToArray();
        }

        internal static void Register(GameObject go)
        {
            if (assetMode)
            {
                go.isAsset = true;
                return;
            }
            objects.Add(go);
        }

        internal static IDisposable Sleep()
        {
            sleeping++;
            return new Waker();
        }

        class Waker : IDisposable
        {
            public void Dispose()
            {
                sleeping--;
            }
        }

        /// <summary>
        /// Brings the scripts of go and its children in line with their active and enabled state:
        /// Awake once when first active, then OnEnable or OnDisable as the state changes.
        /// </summary>
        internal static void Wake(GameObject go)
        {
            if (sleeping > 0 || go.isAsset || go.destroyed)
            {
                return;
            }
            bool active = go.activeInHierarchy;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour b) || b.destroyed)
                {
                    continue;
                }
                if (active && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                bool live = active && b.isEnabled && !b.destroyed;
                if (live && !b.live)
                {
                    b.live = true;
                    Call(b, "OnEnable");
                }
                else if (!live && b.live)
                {
                    b.live = false;
                    Call(b, "OnDisable");
                }
            }
            if (!active)
            {
                coroutines.RemoveAll(co => co.owner.gameObject == go);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Wake(child.gameObject);
            }
        }

        static MethodInfo Find(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
                if (found != null)
                {
                    break;
                }
            }
            methods[(type, name, args)] = found;
            return found;
        }

        /// <summary>Sends a message to one script, found by name on the most derived class that declares it.</summary>
        public static object Call(Component c, string name, params object[] args)
        {
            MethodInfo m = Find(c.GetType(), name, args.Length);
            if (m == null)
            {
                return null;
            }
            try
            {
                object result = m.Invoke(c, args);
                if (result is IEnumerator routine && c is MonoBehaviour b)
                {
                    b.StartCoroutine(routine);
                }
                return result;
            }
            catch (TargetInvocationException e)
            {
                // The script's own exception is rethrown, so it leaves Frame, Broadcast or
                // LoadLevel and stops the rest of that loop; Unity logs an exception thrown in a
                // message and goes on with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Sends a message to every live script of the scene.</summary>
        public static void Broadcast(string name, params object[] args)
        {
            foreach (MonoBehaviour b in Live())
            {
                Call(b, name, args);
            }
        }

        static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour b && b.live && !b.destroyed)
                    {
                        list.Add(b);
                    }
                }
            }
            return list;
        }

        // ----------------------------------------------------------------------------------------
        // Scenes

        internal static void RequestLoad(int index)
        {
            pendingLevel = index;
        }

        internal static int IndexOf(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0)
            {
                throw new ArgumentException("Scene '" + name + "' is not in the build");
            }
            return index;
        }

        internal static AsyncOperation LoadAsync(int index)
        {
            var op = new AsyncOperation { level = index };
            loads.Add(op);
            return op;
        }

        /// <summary>Ends the scene's objects, builds scene index, wakes it and sends OnLevelWasLoaded.</summary>
        public static void LoadLevel(int index)
        {
            bool first = loadedLevel < 0;
            // Every root object is destroyed along with its children, whereas Unity keeps objects
            // marked with DontDestroyOnLoad across a load.
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            objects.Clear();
            coroutines.Clear();
            timers.Clear();
            destroyQueue.Clear();
            pendingLevel = -1;

            loadedLevel = index;
            loadedLevelName = scenes[index].name;
            using (Sleep())
            {
                scenes[index].build();
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    Wake(go);
                }
            }
            if (!first)
            {
                Broadcast("OnLevelWasLoaded", index);
            }
        }

        // ----------------------------------------------------------------------------------------
        // Destroy

        internal static void Destroy(Object obj)
        {
            if (obj != null && !destroyQueue.Contains(obj))
            {
                destroyQueue.Add(obj);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in go.components.ToArray())
                {
                    DestroyNow(c);
                }
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is MonoBehaviour b)
            {
                if (b.live)
                {
                    b.live = false;
                    Call(b, "OnDisable");
                }
                if (b.awoken)
                {
                    Call(b, "OnDestroy");
                }
                coroutines.RemoveAll(co => co.owner == b);
                b.gameObject.components.Remove(b);
            }
            obj.destroyed = true;
        }

        /// <summary>Carries out the Destroy calls and the level load asked for so far, as the end of a frame does.</summary>
        public static void Flush()
        {
            while (destroyQueue.Count > 0)
            {
                Object obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(obj);
            }
            if (pendingLevel >= 0)
            {
                LoadLevel(pendingLevel);
            }
        }

        // ----------------------------------------------------------------------------------------
        // Frames

        public static void Step(int frames)
        {
            for (int i = 0; i < frames && !quitRequested; i++)
            {
                Frame();
            }
        }

        /// <summary>One frame: Start, FixedUpdate, Update, coroutines, Invoke timers, LateUpdate, end of frame.</summary>
        public static void Frame()
        {
            Time.Advance(frameTime);

            foreach (MonoBehaviour b in Live())
            {
                if (!b.started && b.live)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            // FixedUpdate runs at most once a frame here, and only when scaled time moved. Unity
            // runs it zero or more times a frame, in fixed steps that catch up with the elapsed
            // time.
            if (Time.deltaTime > 0)
            {
                Each("FixedUpdate");
            }
            Each("Update");
            Resume(false);
            foreach (Timer t in timers.ToArray())
            {
                if (Time.time >= t.time && timers.Remove(t) && !t.owner.destroyed)
                {
                    Call(t.owner, t.method);
                }
            }
            Each("LateUpdate");
            Resume(true);
            foreach (AsyncOperation op in loads.ToArray())
            {
                // Progress rises by a fixed 0.1 each frame, so a load with activation allowed
                // completes after about nine frames. Unity's progress follows the real loading
                // work.
                op.progress = Mathf.Min(0.9f, op.progress + 0.1f);
                if (op.allowSceneActivation && op.progress >= 0.9f)
                {
                    loads.Clear();
                    LoadLevel(op.level);
                    op.progress = 1f;
                    op.isDone = true;
                    break;
                }
            }
            Flush();
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Live())
            {
                if (b.started && b.live)
                {
                    Call(b, message);
                }
            }
        }

        /// <summary>OnApplicationPause(status) to every live script, as the device does on leaving or returning.</summary>
        public static void Pause(bool status)
        {
            Broadcast("OnApplicationPause", status);
        }

        /// <summary>OnApplicationQuit to every live script, then the run is over.</summary>
        public static void Quit()
        {
            Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
            quitRequested = true;
        }

        // ----------------------------------------------------------------------------------------
        // Coroutines and Invoke

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            timers.Add(new Timer { owner = owner, method = method, time = Time.time + delay });
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || !coroutines.Contains(co) || co.owner.destroyed)
                {
                    continue;
                }
                if (Ready(co, endOfFrame))
                {
                    Advance(co);
                }
            }
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            object wait = co.wait;
            if (wait is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame)
            {
                return false;
            }
            if (wait == null)
            {
                return co.frame < Time.frameCount;
            }
            if (wait is WaitForSeconds seconds)
            {
                return Time.time >= co.until;
            }
            if (wait is Coroutine other)
            {
                return other.done;
            }
            if (wait is AsyncOperation op)
            {
                return op.isDone;
            }
            if (wait is WWW www)
            {
                return www.isDone;
            }
            // Any other yielded value is ready at once. So a value yielded from Start or Update
            // resumes in the same frame's coroutine pass, while null waits for the next frame
            // (co.frame < Time.frameCount). Unity waits a frame for any such value, as it does for
            // null.
            return true;
        }

        static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception)
                {
                    co.done = true;
                    coroutines.Remove(co);
                    // The exception goes on out of Resume, and so out of Frame, while the
                    // coroutine is dropped. Unity logs the exception and only that coroutine
                    // stops.
                    throw;
                }
                if (!more)
                {
                    co.stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.wait = current;
                co.frame = Time.frameCount;
                if (current is WaitForSeconds seconds)
                {
                    co.until = Time.time + seconds.seconds;
                }
                return;
            }
            co.done = true;
            coroutines.Remove(co);
        }
    }
}
