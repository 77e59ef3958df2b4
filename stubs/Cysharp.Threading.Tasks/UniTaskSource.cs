// Stand-in for the UniTask package (Cysharp.Threading.Tasks): the promise behind a UniTask. It
// completes on the player loop, and runs its continuations at once, on the same thread.
using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Cysharp.Threading.Tasks
{
    internal class UniTaskSource
    {
        private Action _continuation;
        private ExceptionDispatchInfo _error;

        internal bool IsCompleted { get; private set; }

        internal void OnCompleted(Action continuation)
        {
            if (IsCompleted)
            {
                continuation();
            }
            else
            {
                _continuation += continuation;
            }
        }

        internal bool TrySetResult() => Complete(null);

        /// <summary>An OperationCanceledException leaves the task cancelled: awaiting it throws that exception.</summary>
        internal bool TrySetException(Exception exception) => Complete(ExceptionDispatchInfo.Capture(exception));

        internal bool TrySetCanceled(CancellationToken cancellationToken) =>
            TrySetException(new OperationCanceledException(cancellationToken));

        internal void ThrowIfFailed() => _error?.Throw();

        protected bool Complete(ExceptionDispatchInfo error)
        {
            if (IsCompleted)
            {
                return false;
            }
            IsCompleted = true;
            _error = error;
            Action continuation = _continuation;
            _continuation = null;
            continuation?.Invoke();
            return true;
        }
    }

    internal sealed class UniTaskSource<T> : UniTaskSource
    {
        private T _result;

        internal bool TrySetResult(T result)
        {
            if (IsCompleted)
            {
                return false;
            }
            _result = result;
            return Complete(null);
        }

        internal T GetResult()
        {
            ThrowIfFailed();
            return _result;
        }
    }
}
