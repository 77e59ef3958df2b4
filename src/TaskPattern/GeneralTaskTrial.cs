/*
 * A complete trial. Run presents the stimulus and response views and starts the responder on the
 * response view. When the responder is done, the tapped button and the responder's output become
 * the trial output; the trial ends there unless IsTrialDone says it goes on, in which case
 * ContinueTrial runs it on and calls RunFinished. A trial with a trial sequence controller runs
 * that instead of the responder, with its config and its two views as the sequences' handlers,
 * and ends with the controller's output. The views stay up after the trial, for its feedback; the
 * task dismisses them when it ends.
 */
using System;
using CoreSequence;

namespace TaskPattern
{
    public class GeneralTaskTrial : ITaskTrial
    {
        private GeneralTaskView _stimulusView;
        private GeneralTaskResponseView _responseView;
        private GeneralTaskResponder _responder;
        private ITrialSequenceController _sequenceController;
        private Action<ITaskTrialOutput> _trialDone;

        protected ITaskTrialOutput _trialOutput;

        public ITaskTrialConfig Config { get; private set; }

        public GeneralTaskTrial SetStimulusView(GeneralTaskView stimulusView)
        {
            _stimulusView = stimulusView;
            return this;
        }

        public GeneralTaskTrial SetResponseView(GeneralTaskResponseView responseView)
        {
            _responseView = responseView;
            return this;
        }

        public GeneralTaskTrial SetResponder(GeneralTaskResponder responder)
        {
            _responder = responder;
            return this;
        }

        public GeneralTaskTrial SetTrialSequenceController(ITrialSequenceController sequenceController)
        {
            _sequenceController = sequenceController;
            return this;
        }

        public GeneralTaskView StimulusView()
        {
            return _stimulusView;
        }

        public GeneralTaskResponseView ResponseView()
        {
            return _responseView;
        }

        public void Configure(ITaskTrialConfig config)
        {
            Config = config;
        }

        public void Run(Action<ITaskTrialOutput> trialDone)
        {
            _trialDone = trialDone;
            _trialOutput = null;
            _stimulusView?.Present();
            _responseView?.Present();
            if (_sequenceController != null)
            {
                _sequenceController.Build(new GeneralTrialSequenceControllerConfig
                {
                    TrialConfig = Config,
                    StimulusView = _stimulusView,
                    ResponseView = _responseView
                });
                _sequenceController.Run(SequenceDone);
                return;
            }
            _responder.TaskView = _responseView;
            _responder.Begin(ResponderDone);
        }

        private void ResponderDone(ITaskResponderOutput responderOutput)
        {
            _trialOutput = ConstructTrialOutput(new GeneralTaskResponseOutput
            {
                SelectedInt = _responseView?.SelectedButtonNum ?? -1,
                responderOutput = responderOutput
            });
            if (IsTrialDone())
            {
                RunFinished(_trialOutput);
                return;
            }
            ContinueTrial();
        }

        private void SequenceDone(ITrialSequenceOutput sequenceOutput)
        {
            _trialOutput = new GeneralTaskTrialOutput { sequenceOutput = sequenceOutput };
            RunFinished(_trialOutput);
        }

        protected virtual ITaskTrialOutput ConstructTrialOutput(ITaskResponseOutput responseOutput)
        {
            return new GeneralTaskTrialOutput { responseOutput = responseOutput };
        }

        protected virtual bool IsTrialDone()
        {
            return true;
        }

        /// <summary>
        /// Runs the rest of a trial that IsTrialDone reports unfinished; it ends with RunFinished.
        /// </summary>
        protected virtual void ContinueTrial() { }

        protected void RunFinished(ITaskTrialOutput trialOutput)
        {
            Action<ITaskTrialOutput> done = _trialDone;
            _trialDone = null;
            done?.Invoke(trialOutput);
        }
    }
}
