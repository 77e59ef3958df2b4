// Stand-in for the UniTask package (Cysharp.Threading.Tasks): the builders that let a method be
// `async UniTask`, `async UniTask<T>` or `async UniTaskVoid`. The method runs at once up to its
// first unfinished await, and goes on, on the same thread, when what it awaits ends.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    public struct AsyncUniTaskMethodBuilder
    {
        private UniTaskSource _source;
        private Action _moveNext;

        public static AsyncUniTaskMethodBuilder Create() => new AsyncUniTaskMethodBuilder { _source = new UniTaskSource() };

        public UniTask Task => new UniTask(_source);

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine =>
            stateMachine.MoveNext();

        public void SetStateMachine(IAsyncStateMachine stateMachine) { }

        public void SetResult() => _source.TrySetResult();

        public void SetException(Exception exception) => _source.TrySetException(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine =>
            awaiter.OnCompleted(StateMachineRunner<TStateMachine>.MoveNext(ref _moveNext, ref stateMachine));

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine =>
            awaiter.UnsafeOnCompleted(StateMachineRunner<TStateMachine>.MoveNext(ref _moveNext, ref stateMachine));
    }

    public struct AsyncUniTaskMethodBuilder<T>
    {
        private UniTaskSource<T> _source;
        private Action _moveNext;

        public static AsyncUniTaskMethodBuilder<T> Create() => new AsyncUniTaskMethodBuilder<T> { _source = new UniTaskSource<T>() };

        public UniTask<T> Task => new UniTask<T>(_source);

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine =>
            stateMachine.MoveNext();

        public void SetStateMachine(IAsyncStateMachine stateMachine) { }

        public void SetResult(T result) => _source.TrySetResult(result);

        public void SetException(Exception exception) => _source.TrySetException(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine =>
            awaiter.OnCompleted(StateMachineRunner<TStateMachine>.MoveNext(ref _moveNext, ref stateMachine));

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine =>
            awaiter.UnsafeOnCompleted(StateMachineRunner<TStateMachine>.MoveNext(ref _moveNext, ref stateMachine));
    }

    public struct AsyncUniTaskVoidMethodBuilder
    {
        private Action _moveNext;

        public static AsyncUniTaskVoidMethodBuilder Create() => default;

        public UniTaskVoid Task => default;

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine =>
            stateMachine.MoveNext();

        public void SetStateMachine(IAsyncStateMachine stateMachine) { }

        public void SetResult() { }

        /// <summary>Nobody awaits the method, so its exception is logged; a cancellation is not.</summary>
        public void SetException(Exception exception)
        {
            if (!(exception is OperationCanceledException))
            {
                Debug.LogException(exception);
            }
        }

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine =>
            awaiter.OnCompleted(StateMachineRunner<TStateMachine>.MoveNext(ref _moveNext, ref stateMachine));

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine =>
            awaiter.UnsafeOnCompleted(StateMachineRunner<TStateMachine>.MoveNext(ref _moveNext, ref stateMachine));
    }

    /// <summary>Holds the one boxed copy of a suspended async method that each await resumes.</summary>
    internal sealed class StateMachineRunner<TStateMachine> where TStateMachine : IAsyncStateMachine
    {
        private TStateMachine _stateMachine;

        /// <summary>
        /// The builder's delegate is set before the state machine (which holds the builder) is
        /// copied into the box, so the boxed copy reuses it at its next await.
        /// </summary>
        internal static Action MoveNext(ref Action moveNext, ref TStateMachine stateMachine)
        {
            if (moveNext == null)
            {
                StateMachineRunner<TStateMachine> runner = new StateMachineRunner<TStateMachine>();
                moveNext = runner.Run;
                runner._stateMachine = stateMachine;
            }
            return moveNext;
        }

        private void Run() => _stateMachine.MoveNext();
    }
}
