/*
 * Waits for one response from the trial's response view. Begin opens the response window: it
 * listens to the view, starts the timeout when the responder can time out, and calls
 * DoFinishBegin. The window closes on the view's response or on the timeout, whichever comes
 * first; the responder then stops listening and calls responderDone with ConstructOutput. Times
 * are read from the player loop's clock; the window's start is also kept as an Epoch time.
 */
using System;
using BGC.Utility;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace TaskPattern
{
    public class GeneralTaskResponder
    {
        private Action<ITaskResponderOutput> _responderDone;

        /// <summary>
        /// Counts the response windows, so that a timeout started for an earlier window is ignored.
        /// </summary>
        private int _window;

        protected double _startTime;
        protected double _startTimeEpoch;
        protected double _elapsedTime;
        protected bool _noResponseTimeout;

        public GeneralTaskResponderConfig Config { get; set; }
        public ITaskView TaskView { get; set; }

        public void Begin(Action<ITaskResponderOutput> responderDone)
        {
            _responderDone = responderDone;
            _noResponseTimeout = false;
            _startTime = Time.timeAsDouble;
            _startTimeEpoch = Epoch.Time;
            _elapsedTime = 0;
            int window = ++_window;
            if (TaskView != null)
            {
                TaskView.ViewEventHandler = Finish;
            }
            if (CanTimeout())
            {
                WaitForTimeout(window).Forget();
            }
            DoFinishBegin();
        }

        protected virtual void DoFinishBegin() { }

        protected virtual bool CanTimeout()
        {
            return false;
        }

        protected virtual float TimeoutDurationInSeconds()
        {
            return Config?.timingConfig?.trialTimeoutTime ?? 0f;
        }

        protected virtual void OnTimeout() { }

        protected virtual ITaskResponderOutput ConstructOutput(ITaskView sender)
        {
            return ConstructBaseOutput<GeneralTaskResponderOutput>(sender);
        }

        /// <summary>
        /// An output of the given type with the window's start and elapsed times filled in.
        /// </summary>
        protected T ConstructBaseOutput<T>(ITaskView sender) where T : GeneralTaskResponderOutput, new()
        {
            return new T { startTime = _startTime, elapsedTime = _elapsedTime };
        }

        private async UniTaskVoid WaitForTimeout(int window)
        {
            await UniTask.Delay(TimeSpan.FromSeconds(TimeoutDurationInSeconds()));
            if (window != _window || _responderDone == null)
            {
                return;
            }
            _noResponseTimeout = true;
            OnTimeout();
            Finish(TaskView);
        }

        private void Finish(ITaskView sender)
        {
            Action<ITaskResponderOutput> done = _responderDone;
            if (done == null)
            {
                return;
            }
            _responderDone = null;
            if (TaskView != null)
            {
                TaskView.ViewEventHandler = null;
            }
            _elapsedTime = Time.timeAsDouble - _startTime;
            done(ConstructOutput(sender));
        }
    }
}
