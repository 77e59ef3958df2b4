/*
 * The base of every view a task presents. Present prepares the view, adds its listeners and calls
 * DoPresent; a view whose DoPresent returns true takes time, and calls PresentDone itself when it
 * has finished. Dismiss removes the listeners and calls DoDismiss. The view is a trial sequence's
 * event handler: its hooks ShowElement, HideElement, HandleSequenceEvent and
 * OnSequenceResponseNeeded do nothing unless a view overrides them.
 */
using System;
using System.Threading;
using CoreSequence;
using Cysharp.Threading.Tasks;

namespace TaskPattern
{
    public class GeneralTaskView : ITaskView, ISequenceEventHandler
    {
        private Action<ITaskView> _presentDone;
        private CancellationTokenSource _delays = new CancellationTokenSource();

        public ITaskViewConfig Config { get; private set; }
        public ITaskViewElements Elements { get; private set; }
        public Action<ITaskView> ViewEventHandler { get; set; }

        public void SetConfig(ITaskViewConfig config)
        {
            Config = config;
        }

        public void SetElements(ITaskViewElements elements)
        {
            Elements = elements;
        }

        public virtual void Present(Action<ITaskView> presentDone = null)
        {
            _presentDone = presentDone;
            PreparePresent();
            AddListeners();
            if (!DoPresent())
            {
                PresentDone();
            }
        }

        public virtual void Dismiss(Action<ITaskView> dismissDone = null)
        {
            RemoveListeners();
            DoDismiss();
            dismissDone?.Invoke(this);
        }

        protected virtual void PreparePresent() { }

        /// <summary>
        /// Shows the view; returns true if presenting takes time, in which case the view calls
        /// PresentDone when it has finished.
        /// </summary>
        protected virtual bool DoPresent()
        {
            return false;
        }

        protected virtual bool DoDismiss()
        {
            return false;
        }

        protected virtual void AddListeners() { }

        protected virtual void RemoveListeners() { }

        /// <summary>
        /// Calls the callback given to Present, once.
        /// </summary>
        protected void PresentDone()
        {
            Action<ITaskView> done = _presentDone;
            _presentDone = null;
            done?.Invoke(this);
        }

        /// <summary>
        /// Runs action after the given seconds of the player loop's clock, unless CancelCoroutines
        /// is called first.
        /// </summary>
        protected async UniTaskVoid RunAfterDelay(float seconds, Action action)
        {
            CancellationToken token = _delays.Token;
            try
            {
                await UniTask.Delay(TimeSpan.FromSeconds(seconds), cancellationToken: token);
            }
            catch (OperationCanceledException)
            {
                return;
            }
            action();
        }

        /// <summary>
        /// Drops the actions that RunAfterDelay is still waiting to run.
        /// </summary>
        protected void CancelCoroutines()
        {
            _delays.Cancel();
            _delays = new CancellationTokenSource();
        }

        public virtual void ShowElement(string key, object content = null) { }

        public virtual void HideElement(string key) { }

        public virtual void HandleSequenceEvent(ISequenceEvent e) { }

        public virtual void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle) { }
    }
}
