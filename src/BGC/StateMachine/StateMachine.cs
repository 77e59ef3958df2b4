using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BGC.StateMachine
{
    /// <summary>
    /// A state of a state machine: what runs as it is entered, on each update while it is the
    /// current state, and as it is left.
    /// </summary>
    public abstract class State
    {
        public string Name { get; }

        protected State(string name)
        {
            Name = name;
        }

        public virtual void OnEnter() { }

        public virtual void OnUpdate() { }

        public virtual void OnExit() { }
    }

    /// <summary>
    /// A state whose actions are given as delegates, any of which may be null.
    /// </summary>
    public class UpdatingLambdaState : State
    {
        private readonly Action _onEnter;
        private readonly Action _onExit;
        private readonly Action _onUpdate;

        public UpdatingLambdaState(string name, Action onEnter, Action onExit, Action onUpdate) : base(name)
        {
            _onEnter = onEnter;
            _onExit = onExit;
            _onUpdate = onUpdate;
        }

        public override void OnEnter() => _onEnter?.Invoke();

        public override void OnUpdate() => _onUpdate?.Invoke();

        public override void OnExit() => _onExit?.Invoke();
    }

    /// <summary>
    /// States joined by transitions, each taken from its state when its trigger is activated.
    /// Start enters the entry state; Update updates the current one. TBoolKey names the bools
    /// that conditions may test, TTriggerKey the triggers.
    /// </summary>
    public class StateMachine<TBoolKey, TTriggerKey> where TBoolKey : Enum where TTriggerKey : Enum
    {
        public sealed class TriggerCondition
        {
            public TTriggerKey Trigger { get; }

            internal TriggerCondition(TTriggerKey trigger)
            {
                Trigger = trigger;
            }
        }

        private readonly bool _verbose;
        private readonly List<State> _states = new List<State>();
        private readonly List<(State from, State to, TriggerCondition condition)> _transitions = new List<(State, State, TriggerCondition)>();
        private State _entryState;

        public State CurrentState { get; private set; }

        /// <summary>
        /// A verbose machine logs each state it enters.
        /// </summary>
        public StateMachine(bool verbose = false)
        {
            _verbose = verbose;
        }

        public void AddEntryState(State state)
        {
            _entryState = state;
            AddState(state);
        }

        public void AddState(State state) => _states.Add(state);

        public TriggerCondition CreateTriggerCondition(TTriggerKey trigger) => new TriggerCondition(trigger);

        public void AddTransition(State from, State to, TriggerCondition condition) => _transitions.Add((from, to, condition));

        public void Start() => Enter(_entryState);

        public void Update() => CurrentState?.OnUpdate();

        /// <summary>
        /// Takes at once the transition that the trigger opens from the current state: the state
        /// is left, and the next one is current before it is entered, so that its entry may
        /// activate a trigger in turn. A trigger that opens no transition is dropped.
        /// </summary>
        public void ActivateTriggerImmediate(TTriggerKey trigger)
        {
            var transition = _transitions.FirstOrDefault(t => t.from == CurrentState && t.condition.Trigger.Equals(trigger));
            if (transition.to == null)
            {
                return;
            }
            CurrentState.OnExit();
            Enter(transition.to);
        }

        private void Enter(State state)
        {
            if (_verbose)
            {
                Debug.Log($"Entering state {state.Name}");
            }
            CurrentState = state;
            state.OnEnter();
        }
    }
}
