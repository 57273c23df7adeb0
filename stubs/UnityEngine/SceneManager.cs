// Stand-in for the Unity engine's scene management and its player loop. The example registers the
// scenes in build order and runs the frames; each frame does what the engine does, in this order:
// time, Awake, Start, FixedUpdate, the physics step (velocities, then trigger enter), Update,
// coroutines, became visible or invisible, due Destroy calls, then a pending scene load or quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<(GameObject target, float time)> destroys = new List<(GameObject, float)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float resume)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<Renderer> visible = new HashSet<Renderer>();
        static int? pendingScene;
        static bool quitting;

        public static string sceneName { get; private set; }
        public static bool quit { get; private set; }
        public static event Action<string> sceneLoaded;

        /// <summary>
        /// Ends the last run as a quit does, then forgets the scenes, the time and the input.
        /// </summary>
        public static void Reset() {
            DestroyAll();
            scenes.Clear();
            destroys.Clear();
            coroutines.Clear();
            touching.Clear();
            visible.Clear();
            pendingScene = null;
            quitting = quit = false;
            sceneName = null;
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.axes.Clear();
            AudioListener.pause = false;
        }

        public static void AddScene(string name, Action build) {
            scenes.Add((name, build));
        }

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(string name) {
            // A name that was not registered gives -1 here, so the load at the end of the frame
            // throws on scenes[-1], whereas Unity logs that the scene cannot be loaded.
            pendingScene = scenes.FindIndex(s => s.name == name);
        }

        public static void LoadScene(int index) {
            pendingScene = index;
        }

        internal static void Quit() {
            quitting = true;
        }

        internal static void Destroy(GameObject target, float time) {
            destroys.Add((target, time));
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
            if (routine.MoveNext()) {
                float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
                coroutines.Add((owner, routine, Time.time + wait));
            }
        }

        internal static T Find<T>() {
            return objects.Where(o => o.activeSelf).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        public static void Step(float frameLength) {
            Time.deltaTime = frameLength * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (Component c in Live(c => !c.awoken)) {
                c.awoken = true;
                Send(c, "Awake");
            }
            foreach (Component c in Live(c => c.awoken && !c.started)) {
                c.started = true;
                Send(c, "Start");
            }
            // FixedUpdate runs exactly once a frame here, before movement, whereas Unity calls it
            // zero or more times a frame on its own fixed timestep.
            foreach (Component c in Live(c => c.started)) {
                Send(c, "FixedUpdate");
            }

            foreach (GameObject o in Running()) {
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                if (body != null) {
                    o.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                }
            }

            var colliders = Running().Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            var nowTouching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++) {
                for (int j = i + 1; j < colliders.Count; j++) {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Any two started colliders that overlap get OnTriggerEnter2D here, with no
                    // Rigidbody2D or trigger flag needed and no stay or exit message, unlike
                    // Unity.
                    if (a.bounds.Overlaps(b.bounds)) {
                        nowTouching.Add((a, b));
                        if (!touching.Contains((a, b))) {
                            SendAll(a.gameObject, "OnTriggerEnter2D", b);
                            SendAll(b.gameObject, "OnTriggerEnter2D", a);
                        }
                    }
                }
            }
            touching = nowTouching;

            foreach (Component c in Live(c => c.started)) {
                Send(c, "Update");
            }

            foreach (var co in coroutines.ToList()) {
                if (co.resume <= Time.time) {
                    coroutines.Remove(co);
                    // Only destruction stops a coroutine here, while in Unity deactivating the
                    // owner's object stops it too.
                    if (!co.owner.gameObject.destroyed) {
                        StartCoroutine(co.owner, co.routine);
                    }
                }
            }

            Camera camera = Camera.main;
            var nowVisible = new HashSet<Renderer>();
            foreach (GameObject o in Running().ToList()) {
                Renderer r = o.GetComponent<Renderer>();
                if (r != null && camera != null && r.bounds.Overlaps(camera.view)) {
                    nowVisible.Add(r);
                    if (!visible.Contains(r)) {
                        SendAll(o, "OnBecameVisible");
                    }
                } else if (r != null && visible.Contains(r)) {
                    SendAll(o, "OnBecameInvisible");
                }
            }
            visible = nowVisible;

            foreach (var d in destroys.ToList()) {
                if (d.time <= Time.time) {
                    destroys.Remove(d);
                    DestroyNow(d.target);
                }
            }

            if (quitting) {
                DestroyAll();
                quit = true;
            } else if (pendingScene is int index) {
                pendingScene = null;
                // What is created while the old scene goes is destroyed too.
                while (objects.Any(o => !o.keep)) {
                    objects.Where(o => !o.keep).ToList().ForEach(DestroyNow);
                }
                destroys.RemoveAll(d => d.target.destroyed);
                sceneName = scenes[index].name;
                scenes[index].build();
                sceneLoaded?.Invoke(sceneName);
            }
            Input.keysDown.Clear();
            Input.touches = new Touch[0];
        }

        static IEnumerable<Component> Live(Func<Component, bool> due) {
            return objects.ToList().SelectMany(o => o.components.ToList()).Where(c => c.gameObject.activeSelf && due(c));
        }

        /// <summary>
        /// Active objects that have had their first Start, so that, as in the engine, nothing is hit
        /// or seen before it has started.
        /// </summary>
        static IEnumerable<GameObject> Running() {
            return objects.Where(o => o.activeSelf && o.transform.started);
        }

        static void DestroyAll() {
            foreach (GameObject o in objects.ToList()) {
                SendAll(o, "OnApplicationQuit");
            }
            while (objects.Count > 0) {
                objects.ToList().ForEach(DestroyNow);
            }
        }

        static void DestroyNow(GameObject target) {
            if (target.destroyed) {
                return;
            }
            target.destroyed = true;
            objects.Remove(target);
            // Every component gets OnDestroy here, even on an object that was never active,
            // whereas Unity sends it only to objects that have been active.
            foreach (Component c in target.components) {
                Send(c, "OnDestroy");
            }
        }

        static void SendAll(GameObject target, string message, params object[] args) {
            foreach (Component c in target.components.ToList()) {
                Send(c, message, args);
            }
        }

        /// <summary>
        /// Calls the message method by name, private ones too. An exception is printed and the frame
        /// goes on, as in the engine.
        /// </summary>
        static void Send(Component c, string message, params object[] args) {
            Type type = c.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method)) {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[(type, message)] = method;
            }
            try {
                method?.Invoke(c, method.GetParameters().Length == 0 ? null : args);
            } catch (TargetInvocationException e) {
                Console.Error.WriteLine(type.Name + "." + message + ": " + e.InnerException);
            }
        }
    }
}
