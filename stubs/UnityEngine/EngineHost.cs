// Stand-in for the engine's part as host: it keeps the scene, loads it through the start's
// builder, and runs the frame loop (Awake, Start, Update, coroutines, trigger messages, rigid
// bodies, OnDestroy at the end of the frame).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static readonly List<Object> _destroyQueue = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();
        private static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();
        private static bool _loading;
        private static bool _loadRequested;

        /// <summary>
        /// The start's builder of the scene; LoadScene and Application.LoadLevel call it.
        /// </summary>
        public static Action BuildScene;

        /// <summary>
        /// A GameObject that is an asset, not part of the scene: its components never wake.
        /// </summary>
        public static GameObject NewPrefab(string name)
        {
            GameObject go = new GameObject(name);
            go.isPrefab = true;
            return go;
        }

        /// <summary>
        /// Clears the scene, builds it again and wakes every active component in the order they
        /// were made, once all of them exist.
        /// </summary>
        public static void LoadScene()
        {
            foreach (GameObject go in _objects.ToList()) { DestroyNow(go); }
            _objects.Clear();
            _coroutines.Clear();
            _destroyQueue.Clear();
            _touching.Clear();
            _loadRequested = false;
            Time.timeScale = 1f;
            _loading = true;
            try { BuildScene(); }
            finally { _loading = false; }
            foreach (GameObject go in SceneObjects()) { AwakeHierarchy(go); }
        }

        /// <summary>
        /// One frame of dt seconds (before timeScale).
        /// </summary>
        public static void Frame(float dt)
        {
            Time.unscaledDeltaTime = dt;

            List<Behaviour> live = SceneObjects().SelectMany(g => g.components).OfType<Behaviour>().ToList();
            foreach (Behaviour b in live.Where(b => !b.started && Runs(b)).ToList())
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (Behaviour b in live.Where(b => b.started && Runs(b)))
            {
                Send(b, "Update");
            }
            foreach (Coroutine c in _coroutines.ToList())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; }
                else { c.Step(); }
            }
            _coroutines.RemoveAll(c => c.done);
            // Trigger messages come after Update and coroutines here; Unity sends them in its
            // physics step, before Update.
            UpdateTriggers();
            MoveBodies(Time.deltaTime);
            FlushDestroyed();
            if (_loadRequested) { LoadScene(); }
        }

        internal static void Register(GameObject go)
        {
            _objects.Add(go);
        }

        internal static List<GameObject> SceneObjects()
        {
            return _objects.Where(o => o.inScene).ToList();
        }

        internal static void RequestLoad()
        {
            _loadRequested = true;
        }

        internal static void Awake(Component c)
        {
            // Components added while the builder runs wait for LoadScene's later pass, whereas
            // Unity's AddComponent wakes them at once; OnEnable is never sent after Awake, unlike
            // Unity.
            if (_loading || c.awoken || !c.gameObject.inScene || !c.gameObject.activeInHierarchy) { return; }
            c.awoken = true;
            Send(c, "Awake");
        }

        internal static void AwakeHierarchy(GameObject go)
        {
            if (!go.activeInHierarchy) { return; }
            foreach (Component c in go.components.ToList()) { Awake(c); }
            foreach (Transform child in go.transform.children.ToList()) { AwakeHierarchy(child.gameObject); }
        }

        internal static void StartCoroutine(Coroutine c)
        {
            c.Step();
            if (!c.done) { _coroutines.Add(c); }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!obj.destroyPending)
            {
                obj.destroyPending = true;
                _destroyQueue.Add(obj);
            }
        }

        private static bool Runs(Behaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && b is MonoBehaviour;
        }

        /// <summary>
        /// Calls the script's own method of that name, if it has one.
        /// </summary>
        private static void Send(Component c, string method, params object[] args)
        {
            if (!_messages.TryGetValue((c.GetType(), method), out MethodInfo m))
            {
                for (Type t = c.GetType(); m == null && t != typeof(Component); t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                }
                _messages[(c.GetType(), method)] = m;
            }
            if (m == null) { return; }
            try
            {
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>
        /// OnTriggerEnter and OnTriggerExit go to both objects when a collider starts or stops
        /// overlapping a trigger.
        /// </summary>
        private static void UpdateTriggers()
        {
            List<Collider> colliders = SceneObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            foreach (Collider trigger in colliders.Where(c => c.isTrigger))
            {
                foreach (Collider other in colliders)
                {
                    // A trigger pairs only with non-trigger colliders on other objects and needs
                    // no Rigidbody; Unity needs a Rigidbody on one side and lets two triggers
                    // pair.
                    if (!other.isTrigger && other.gameObject != trigger.gameObject && trigger.bounds.Intersects(other.bounds))
                    {
                        now.Add((trigger, other));
                    }
                }
            }
            foreach ((Collider trigger, Collider other) in now.Where(p => !_touching.Contains(p)))
            {
                SendTrigger("OnTriggerEnter", trigger, other);
            }
            foreach ((Collider trigger, Collider other) in _touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2))
            {
                SendTrigger("OnTriggerExit", trigger, other);
            }
            _touching = now;
        }

        private static void SendTrigger(string message, Collider trigger, Collider other)
        {
            foreach (MonoBehaviour b in trigger.gameObject.GetComponents<MonoBehaviour>()) { Send(b, message, other); }
            foreach (MonoBehaviour b in other.gameObject.GetComponents<MonoBehaviour>()) { Send(b, message, trigger); }
        }

        private static void MoveBodies(float dt)
        {
            foreach (Rigidbody body in SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()))
            {
                // Bodies get no gravity and no collisions, unlike Unity, where gravity is on by
                // default; drag divides velocity by 1 + drag × dt, so drag 2 over 0.5 s halves it.
                body.velocity = body.velocity * (1f / (1f + body.drag * dt));
                body.transform.position += body.velocity * dt;
            }
        }

        private static void FlushDestroyed()
        {
            while (_destroyQueue.Count > 0)
            {
                Object obj = _destroyQueue[0];
                _destroyQueue.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed) { return; }
            if (obj is GameObject go)
            {
                go.transform.SetParent(null, false);
                foreach (Transform child in go.transform.children.ToList()) { DestroyNow(child.gameObject); }
                foreach (Component c in go.components.Where(c => !(c is Transform)).ToList()) { DestroyNow(c); }
                go.transform.destroyed = true;
                _objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c.awoken) { Send(c, "OnDestroy"); }
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }
    }
}
