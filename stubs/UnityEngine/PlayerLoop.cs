// Stand-in for the Unity engine's player loop. There is no real frame clock: each Step advances
// the simulated Time by FrameSeconds and runs, in the engine's order, Start, FixedUpdate, Update,
// the registered frame callbacks (UniTask, tweens), coroutines, Invoke, LateUpdate, end-of-frame
// coroutines and pending destruction. Nothing waits on the wall clock. As in the engine, the
// thread that runs the frames has a synchronization context, so continuations of awaits posted to
// it run on the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        private class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float repeat;
        }

        private static readonly List<MonoBehaviour> _live = new List<MonoBehaviour>();
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static readonly List<Invocation> _invocations = new List<Invocation>();
        private static readonly List<(Object obj, float due)> _destroys = new List<(Object, float)>();
        private static readonly List<Func<bool>> _frameCallbacks = new List<Func<bool>>();
        private static readonly Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();
        private static readonly LoopContext _context = new LoopContext();

        static PlayerLoop() => System.Threading.SynchronizationContext.SetSynchronizationContext(_context);

        /// <summary>
        /// Only Post is overridden. The inherited CreateCopy returns a plain
        /// SynchronizationContext, which posts to the thread pool. Unity's context returns a copy
        /// that shares its queue with the main thread.
        /// </summary>
        private sealed class LoopContext : System.Threading.SynchronizationContext
        {
            private readonly Queue<(System.Threading.SendOrPostCallback callback, object state)> _posted =
                new Queue<(System.Threading.SendOrPostCallback, object)>();

            public override void Post(System.Threading.SendOrPostCallback d, object state)
            {
                lock (_posted)
                {
                    _posted.Enqueue((d, state));
                }
            }

            public void RunPosted()
            {
                int count;
                lock (_posted)
                {
                    count = _posted.Count;
                }
                for (int i = 0; i < count; i++)
                {
                    (System.Threading.SendOrPostCallback callback, object state) item;
                    lock (_posted)
                    {
                        item = _posted.Dequeue();
                    }
                    try
                    {
                        item.callback(item.state);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }

        /// <summary>The simulated length of one frame, in seconds.</summary>
        public static float FrameSeconds { get; set; } = 1f / 60f;

        /// <summary>
        /// Registers a callback that runs once a frame, after Update, until it returns false.
        /// </summary>
        public static void AddFrameCallback(Func<bool> callback) => _frameCallbacks.Add(callback);

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            System.Threading.SynchronizationContext.SetSynchronizationContext(_context);
            Time.Advance(FrameSeconds);
            Input.BeginFrame();
            foreach (MonoBehaviour mb in _live.ToList())
            {
                if (!mb._started && mb.isActiveAndEnabled)
                {
                    mb._started = true;
                    Send(mb, "Start");
                }
            }
            // Time.time and Time.deltaTime keep their frame values while FixedUpdate runs here. In
            // Unity, inside FixedUpdate they return fixedTime and fixedDeltaTime.
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                RunMessage("FixedUpdate");
            }
            RunMessage("Update");
            foreach (Func<bool> callback in _frameCallbacks.ToList())
            {
                bool keep;
                try
                {
                    keep = callback();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    keep = false;
                }
                if (!keep)
                {
                    _frameCallbacks.Remove(callback);
                }
            }
            _context.RunPosted();
            RunCoroutines(false);
            RunInvocations();
            RunMessage("LateUpdate");
            RunCoroutines(true);
            foreach (var pending in _destroys.Where(d => d.due <= Time.time).ToList())
            {
                _destroys.Remove(pending);
                Object.DestroyNow(pending.obj);
            }
        }

        /// <summary>Runs frames until done returns true or maxSeconds of simulated time pass.</summary>
        public static bool RunUntil(Func<bool> done, float maxSeconds)
        {
            float end = Time.time + maxSeconds;
            while (!done())
            {
                if (Time.time >= end)
                {
                    return false;
                }
                Step();
            }
            return true;
        }

        public static void RunFor(float seconds) => RunUntil(() => false, seconds);

        /// <summary>
        /// Destroys every object, sets the clock back to zero and the random numbers back to the
        /// seed a new program starts from.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.All.Where(g => g.transform.parent == null).ToList())
            {
                Object.DestroyNow(go);
            }
            GameObject.All.Clear();
            _live.Clear();
            _coroutines.Clear();
            _invocations.Clear();
            _destroys.Clear();
            _frameCallbacks.Clear();
            Time.Reset();
            Input.Reset();
            Random.InitState(0);
        }

        private static void RunMessage(string message)
        {
            foreach (MonoBehaviour mb in _live.ToList())
            {
                if (mb._started && mb.isActiveAndEnabled)
                {
                    Send(mb, message);
                }
            }
        }

        internal static void Send(object target, string message, params object[] args)
        {
            Type type = target.GetType();
            if (!_messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                                          BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                _messages[(type, message)] = method;
            }
            if (method == null)
            {
                return;
            }
            try
            {
                object result = method.Invoke(target, args);
                if (result is IEnumerator routine && target is MonoBehaviour mb && message == "Start")
                {
                    StartCoroutine(mb, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Activate(GameObject root)
        {
            foreach (GameObject go in root.SelfAndDescendants(false).ToList())
            {
                foreach (Component c in go.Components.ToList())
                {
                    if (go.activeInHierarchy)
                    {
                        Awaken(c);
                    }
                }
            }
        }

        internal static void Deactivate(GameObject root)
        {
            foreach (GameObject go in root.SelfAndDescendants(true).ToList())
            {
                foreach (Component c in go.Components.ToList())
                {
                    Disable(c);
                    if (c is MonoBehaviour mb)
                    {
                        StopCoroutines(mb);
                    }
                }
            }
        }

        internal static void Awaken(Component c)
        {
            if (!(c is MonoBehaviour mb) || c._destroyed)
            {
                return;
            }
            if (!mb._awoken)
            {
                mb._awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb._onEnabled && mb.gameObject.activeInHierarchy && !mb._destroyed)
            {
                mb._onEnabled = true;
                if (!_live.Contains(mb))
                {
                    _live.Add(mb);
                }
                Send(mb, "OnEnable");
            }
        }

        internal static void Disable(Component c)
        {
            if (c is MonoBehaviour mb && mb._onEnabled)
            {
                mb._onEnabled = false;
                Send(mb, "OnDisable");
            }
        }

        internal static void Destroyed(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb);
                CancelInvoke(mb, null);
                _live.Remove(mb);
                if (mb._awoken)
                {
                    Send(mb, "OnDestroy");
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay) => _destroys.Add((obj, Time.time + delay));

        #region Coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine(owner, routine);
            _coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.Finish();
                _coroutines.Remove(routine);
            }
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in _coroutines.Where(c => c.owner == owner && c.Root == routine).ToList())
            {
                StopCoroutine(c);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in _coroutines.Where(c => ReferenceEquals(c.owner, owner)).ToList())
            {
                StopCoroutine(c);
            }
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in _coroutines.ToList())
            {
                if (!_coroutines.Contains(c) || (c.waiting is WaitForEndOfFrame) != endOfFrame)
                {
                    continue;
                }
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy)
                {
                    StopCoroutine(c);
                    continue;
                }
                if (!IsWaiting(c))
                {
                    Advance(c);
                }
            }
        }

        private static bool IsWaiting(Coroutine c)
        {
            switch (c.waiting)
            {
                case null:
                    return c.startFrame == Time.frameCount;
                case WaitForSeconds w:
                    return Time.time < c.resumeAt;
                case WaitForSecondsRealtime w:
                    return Time.unscaledTime < c.resumeAt;
                case CustomYieldInstruction custom:
                    return custom.keepWaiting;
                case Coroutine other:
                    return !other.done;
                case AsyncOperation op:
                    return !op.isDone;
                // WaitForFixedUpdate lands in this default case. So the coroutine resumes in the
                // next frame's pass after Update, whereas Unity resumes it after the next
                // FixedUpdate.
                default:
                    return c.startFrame == Time.frameCount;
            }
        }

        private static void Advance(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    StopCoroutine(c);
                    return;
                }
                if (c.done)
                {
                    // Stopped while it ran, as when it deactivated or destroyed its own object.
                    return;
                }
                if (!more)
                {
                    c.stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction))
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.waiting = current;
                c.startFrame = Time.frameCount;
                if (current is WaitForSeconds w)
                {
                    c.resumeAt = Time.time + w.seconds;
                }
                else if (current is WaitForSecondsRealtime r)
                {
                    c.resumeAt = Time.unscaledTime + r.waitTime;
                }
                return;
            }
            c.Finish();
            _coroutines.Remove(c);
        }

        #endregion

        #region Invoke

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat) =>
            _invocations.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });

        internal static void CancelInvoke(MonoBehaviour owner, string method) =>
            _invocations.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));

        internal static bool IsInvoking(MonoBehaviour owner, string method) =>
            _invocations.Any(i => ReferenceEquals(i.owner, owner) && i.method == method);

        private static void RunInvocations()
        {
            foreach (Invocation i in _invocations.Where(i => i.due <= Time.time).ToList())
            {
                if (i.repeat > 0)
                {
                    i.due += i.repeat;
                }
                else
                {
                    _invocations.Remove(i);
                }
                if (i.owner != null && i.owner.isActiveAndEnabled)
                {
                    Send(i.owner, i.method);
                }
            }
        }

        #endregion
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waiting;
        internal float resumeAt;
        internal int startFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            Root = routine;
            stack.Push(routine);
        }

        internal IEnumerator Root { get; }

        internal void Finish()
        {
            done = true;
            stack.Clear();
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// This stub's operation starts done and its progress is only 0 or 1. Unity reports
        /// progress in between, and holds it at 0.9 while allowSceneActivation is false.
        /// </summary>
        public bool isDone { get; internal set; } = true;
        public float progress => isDone ? 1f : 0f;
        public bool allowSceneActivation { get; set; } = true;
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public void Reset() { }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime { get; set; }

        public WaitForSecondsRealtime(float time) => waitTime = time;

        /// <summary>
        /// keepWaiting is always false here, and the wait is timed by the player loop through
        /// resumeAt. Unity's keepWaiting stays true until waitTime real seconds have passed.
        /// </summary>
        public override bool keepWaiting => false;
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;

        public WaitUntil(Func<bool> predicate) => _predicate = predicate;

        public override bool keepWaiting => !_predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        private readonly Func<bool> _predicate;

        public WaitWhile(Func<bool> predicate) => _predicate = predicate;

        public override bool keepWaiting => _predicate();
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static double timeAsDouble => time;
        public static float deltaTime { get; private set; }
        /// <summary>
        /// This stub's value is equal to deltaTime. Unity's smoothDeltaTime is a smoothed average
        /// over recent frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get; internal set; }
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup => unscaledTime;
        public static double realtimeSinceStartupAsDouble => unscaledTime;
        public static float timeSinceLevelLoad => time;

        internal static void Advance(float seconds)
        {
            frameCount++;
            unscaledDeltaTime = seconds;
            unscaledTime += seconds;
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = fixedTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
