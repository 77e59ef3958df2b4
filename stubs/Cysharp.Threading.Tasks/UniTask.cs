// Stand-in for the UniTask package (Cysharp.Threading.Tasks): UniTask, UniTask<T> and UniTaskVoid,
// and the waits that run on the engine stand-in's player loop. A wait is checked once a frame, after
// Update, on the simulated clock; a cancelled token ends it at that check with an
// OperationCanceledException.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    /// <summary>The point of the frame at which a wait is checked; here every wait is checked after Update.</summary>
    public enum PlayerLoopTiming
    {
        Update,
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder))]
    public readonly struct UniTask
    {
        private readonly UniTaskSource _source;

        internal UniTask(UniTaskSource source) => _source = source;

        public Awaiter GetAwaiter() => new Awaiter(_source);

        public static UniTask Delay(int millisecondsDelay, bool ignoreTimeScale = false,
            PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default) =>
            Delay(TimeSpan.FromMilliseconds(millisecondsDelay), ignoreTimeScale, delayTiming, cancellationToken);

        /// <summary>
        /// Counts the frames' deltaTime (unscaledDeltaTime if ignoreTimeScale) from the frame after
        /// the call, and ends once the count reaches the delay.
        /// </summary>
        public static UniTask Delay(TimeSpan delayTimeSpan, bool ignoreTimeScale = false,
            PlayerLoopTiming delayTiming = PlayerLoopTiming.Update, CancellationToken cancellationToken = default)
        {
            int startFrame = Time.frameCount;
            double elapsed = 0;
            return WaitUntil(() =>
            {
                if (Time.frameCount == startFrame)
                {
                    return false;
                }
                elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                return elapsed >= delayTimeSpan.TotalSeconds;
            }, delayTiming, cancellationToken);
        }

        /// <summary>Ends at the next check of the player loop, which may fall in the current frame.</summary>
        public static UniTask Yield(PlayerLoopTiming timing = PlayerLoopTiming.Update,
            CancellationToken cancellationToken = default) => WaitUntil(() => true, timing, cancellationToken);

        public static UniTask NextFrame(PlayerLoopTiming timing = PlayerLoopTiming.Update,
            CancellationToken cancellationToken = default)
        {
            int startFrame = Time.frameCount;
            return WaitUntil(() => Time.frameCount != startFrame, timing, cancellationToken);
        }

        /// <summary>Checks the predicate once a frame; an exception it throws fails the task.</summary>
        public static UniTask WaitUntil(Func<bool> predicate, PlayerLoopTiming timing = PlayerLoopTiming.Update,
            CancellationToken cancellationToken = default)
        {
            UniTaskSource source = new UniTaskSource();
            PlayerLoop.AddFrameCallback(() =>
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    source.TrySetCanceled(cancellationToken);
                    return false;
                }
                bool done;
                try
                {
                    done = predicate();
                }
                catch (Exception e)
                {
                    source.TrySetException(e);
                    return false;
                }
                if (done)
                {
                    source.TrySetResult();
                }
                return !done;
            });
            return new UniTask(source);
        }

        public static UniTask WhenAll(params UniTask[] tasks) => WhenAll((IEnumerable<UniTask>)tasks);

        /// <summary>Ends when every task has ended, then throws the first failure, if any.</summary>
        public static async UniTask WhenAll(IEnumerable<UniTask> tasks)
        {
            ExceptionDispatchInfo firstError = null;
            foreach (UniTask task in tasks.ToArray())
            {
                try
                {
                    await task;
                }
                catch (Exception e)
                {
                    firstError ??= ExceptionDispatchInfo.Capture(e);
                }
            }
            firstError?.Throw();
        }

        /// <summary>Gives the index of the first task to end, or throws its failure.</summary>
        public static UniTask<int> WhenAny(params UniTask[] tasks)
        {
            UniTaskSource<int> source = new UniTaskSource<int>();
            for (int i = 0; i < tasks.Length; i++)
            {
                int index = i;
                Awaiter awaiter = tasks[i].GetAwaiter();
                awaiter.OnCompleted(() =>
                {
                    try
                    {
                        awaiter.GetResult();
                        source.TrySetResult(index);
                    }
                    catch (Exception e)
                    {
                        source.TrySetException(e);
                    }
                });
            }
            return new UniTask<int>(source);
        }

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            private readonly UniTaskSource _source;

            internal Awaiter(UniTaskSource source) => _source = source;

            public bool IsCompleted => _source == null || _source.IsCompleted;

            public void GetResult() => _source?.ThrowIfFailed();

            public void OnCompleted(Action continuation)
            {
                if (_source == null)
                {
                    continuation();
                }
                else
                {
                    _source.OnCompleted(continuation);
                }
            }

            public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);
        }
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder<>))]
    public readonly struct UniTask<T>
    {
        private readonly UniTaskSource<T> _source;

        internal UniTask(UniTaskSource<T> source) => _source = source;

        public Awaiter GetAwaiter() => new Awaiter(_source);

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            private readonly UniTaskSource<T> _source;

            internal Awaiter(UniTaskSource<T> source) => _source = source;

            public bool IsCompleted => _source == null || _source.IsCompleted;

            public T GetResult() => _source == null ? default : _source.GetResult();

            public void OnCompleted(Action continuation)
            {
                if (_source == null)
                {
                    continuation();
                }
                else
                {
                    _source.OnCompleted(continuation);
                }
            }

            public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);
        }
    }

    /// <summary>
    /// What an async method returns when nobody awaits it: it runs on its own, and an exception it
    /// throws (other than a cancellation) goes to Debug.LogException.
    /// </summary>
    [AsyncMethodBuilder(typeof(AsyncUniTaskVoidMethodBuilder))]
    public readonly struct UniTaskVoid
    {
        public void Forget() { }
    }

    public static class UniTaskExtensions
    {
        /// <summary>Lets the task run on; an exception it ends with goes to Debug.LogException.</summary>
        public static void Forget(this UniTask task) => Observe(task).Forget();

        public static void Forget<T>(this UniTask<T> task) => Observe(task).Forget();

        private static async UniTaskVoid Observe(UniTask task) => await task;

        private static async UniTaskVoid Observe<T>(UniTask<T> task) => await task;
    }
}
