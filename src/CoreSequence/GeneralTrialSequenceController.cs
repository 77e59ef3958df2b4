/*
 * Runs a trial as parallel step sequences. Build takes the trial's config and its stimulus and
 * response views, the handlers of the sequences, and has the subclass build the sequences; Run
 * starts them all, and once each has ended calls done with the output the subclass constructs.
 * A sequence that reaches an end step stops the others; the abort request of a sequence that
 * reached an abort goes into the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using TaskPattern;

namespace CoreSequence
{
    public class GeneralTrialSequenceControllerConfig : ITrialSequenceControllerConfig
    {
        public ITaskTrialConfig TrialConfig { get; set; }
        public ISequenceEventHandler StimulusView { get; set; }
        public ISequenceEventHandler ResponseView { get; set; }
    }

    public abstract class GeneralTrialSequenceController : ITrialSequenceController
    {
        private List<ITrialSequence> _sequences = new List<ITrialSequence>();
        private AbortRequest _abortRequest;

        protected ITaskTrialConfig trialConfig;
        protected ISequenceEventHandler stimulusView;
        protected ISequenceEventHandler responseView;

        public void Build(ITrialSequenceControllerConfig config)
        {
            trialConfig = config.TrialConfig;
            stimulusView = config.StimulusView;
            responseView = config.ResponseView;
            _abortRequest = null;
            _sequences = BuildSequences();
        }

        public virtual void Run(Action<ITrialSequenceOutput> done)
        {
            RunAll(done).Forget();
        }

        public void CancelAllSequences()
        {
            _sequences.ForEach(sequence => sequence.CancelSequence());
        }

        protected abstract List<ITrialSequence> BuildSequences();

        protected abstract ITrialSequenceOutput ConstructOutput();

        /// <summary>
        /// The built sequence with the given id, or null.
        /// </summary>
        protected ITrialSequence SequenceWithId(string id)
        {
            return _sequences.Find(sequence => sequence.Id == id);
        }

        /// <summary>
        /// Runs one of the sequences; if it reaches an end step, the other sequences are stopped.
        /// </summary>
        protected async UniTask RunSequence(ITrialSequence sequence)
        {
            await sequence.RunSequenceAsync();
            _abortRequest ??= (sequence as SimpleSequence)?.AbortRequest;
            if (sequence.EndStepEncountered)
            {
                CancelAllSequences();
            }
        }

        /// <summary>
        /// The subclass's output, with the abort request of the trial's sequences.
        /// </summary>
        protected ITrialSequenceOutput Output()
        {
            ITrialSequenceOutput output = ConstructOutput();
            if (output is GeneralTrialSequenceOutput general)
            {
                general.abortRequest = _abortRequest;
            }
            return output;
        }

        private async UniTaskVoid RunAll(Action<ITrialSequenceOutput> done)
        {
            await UniTask.WhenAll(_sequences.Select(RunSequence));
            done(Output());
        }
    }
}
