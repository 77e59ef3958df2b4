/*
 * A named list of steps run one after the other. The Add calls build it fluently: the show, hide
 * and event steps reach every handler added to the sequence (whenever it was added), a wait step
 * waits some seconds or for a step of another sequence, and the abort ends the sequence with a
 * request to end the task. A step that throws is logged and marked faulted, and the sequence goes
 * on. The sequence stops after an end step, or early when it is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Cysharp.Threading.Tasks;
using TaskPattern;
using UnityEngine;

namespace CoreSequence
{
    public class SimpleSequence : ITrialSequence, ISequenceEventHandler
    {
        private readonly List<ISequenceStep> _steps = new List<ISequenceStep>();
        private readonly List<ISequenceEventHandler> _handlers = new List<ISequenceEventHandler>();
        private CancellationTokenSource _cancel = new CancellationTokenSource();

        public string Id { get; }
        public bool WasCancelled { get; private set; }
        public bool EndStepEncountered { get; private set; }

        /// <summary>
        /// The request of the abort the sequence reached, null if it reached none.
        /// </summary>
        public AbortRequest AbortRequest { get; private set; }

        /// <summary>
        /// The sequence as its steps see it: what it dispatches reaches every handler.
        /// </summary>
        private ISequenceEventHandler Dispatcher => this;

        public SimpleSequence(string id)
        {
            Id = id;
        }

        public SimpleSequence AddEventHandler(ISequenceEventHandler handler)
        {
            _handlers.Add(handler);
            return this;
        }

        public SimpleSequence AddStep(ISequenceStep step)
        {
            _steps.Add(step);
            return this;
        }

        public SimpleSequence AddShow(string key, object content = null)
        {
            return AddStep(new GeneralSequenceStep(() => Dispatcher.ShowElement(key, content)));
        }

        public SimpleSequence AddHide(string key)
        {
            return AddStep(new GeneralSequenceStep(() => Dispatcher.HideElement(key)));
        }

        public SimpleSequence AddEvent(string id)
        {
            return AddStep(new GeneralSequenceStep(() => Dispatcher.HandleSequenceEvent(new SequenceEvent(id))));
        }

        public SimpleSequence AddWaitSeconds(float seconds)
        {
            return AddStep(BasicWaitStep.FromSeconds(seconds));
        }

        public SimpleSequence AddWaitFor(ISequenceStep step)
        {
            return AddStep(new WaitUntilFinishedStep(step));
        }

        public SimpleSequence AddWaitForWithTimeOutSeconds(ISequenceStep step, float seconds)
        {
            return AddStep(new WaitUntilFinishedStep(step, Mathf.RoundToInt(seconds * 1000f)));
        }

        public SimpleSequence AddAbort(string reason)
        {
            return AddStep(new GeneralSequenceStep(() => AbortRequest = new AbortRequest
            {
                requestType = AbortRequest.RequestType.AbortTask,
                reason = reason
            })).AddStep(new EndStep());
        }

        public async UniTask RunSequenceAsync(CancellationToken ct = default)
        {
            CancellationToken token = CancellationTokenSource.CreateLinkedTokenSource(ct, _cancel.Token).Token;
            try
            {
                foreach (ISequenceStep step in _steps)
                {
                    token.ThrowIfCancellationRequested();
                    await RunStepWrapErrors(step, token);
                    if (step is EndStep)
                    {
                        EndStepEncountered = true;
                        return;
                    }
                }
            }
            catch (OperationCanceledException)
            {
                WasCancelled = true;
            }
        }

        public void ResetSequence()
        {
            _cancel = new CancellationTokenSource();
            WasCancelled = EndStepEncountered = false;
            AbortRequest = null;
            _steps.ForEach(step => step.Reset());
        }

        public void CancelSequence()
        {
            _cancel.Cancel();
        }

        public void ClearSequence()
        {
            _steps.Clear();
            _handlers.Clear();
        }

        /// <summary>
        /// Runs a step of this sequence, or a step within one of its steps: a step that throws is
        /// logged and marked faulted; a cancellation goes on to the caller.
        /// </summary>
        private async UniTask RunStepWrapErrors(ISequenceStep step, CancellationToken ct)
        {
            step.PrepareToStart(new SequenceStepTools { EventDispatcher = Dispatcher, RunSubStepWrapErrors = RunStepWrapErrors });
            step.SetStarted();
            try
            {
                await step.RunAsync(ct);
                step.SetAsFinished();
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                Debug.LogException(e);
                step.SetAsFaulted();
            }
        }

        void ISequenceEventHandler.ShowElement(string key, object content)
        {
            _handlers.ForEach(handler => handler.ShowElement(key, content));
        }

        void ISequenceEventHandler.HideElement(string key)
        {
            _handlers.ForEach(handler => handler.HideElement(key));
        }

        void ISequenceEventHandler.HandleSequenceEvent(ISequenceEvent e)
        {
            _handlers.ForEach(handler => handler.HandleSequenceEvent(e));
        }

        void ISequenceEventHandler.OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
        {
            _handlers.ForEach(handler => handler.OnSequenceResponseNeeded(key, responseHandle));
        }

        private class SequenceEvent : ISequenceEvent
        {
            public string Id { get; }

            public SequenceEvent(string id)
            {
                Id = id;
            }
        }
    }
}
