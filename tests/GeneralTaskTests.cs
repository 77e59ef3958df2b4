/*
 * Builds GeneralTask through GeneralTaskBuilder from test-local parts. ScoredTask picks the item
 * by the sequence index and stops when the list runs out. TwoButtonView turns taps into the
 * responses 0 and 1 and holds feedback for half a second. Tally keeps each result and responder
 * output, and Summary records each finalize call. Each test builds the task, calls Begin with a
 * callback that sets _done, then drives time and taps through PlayerLoop and reads the tally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DmccAxCpt;
using MuriHub;
using TaskPattern;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives GeneralTask's trial loop with the program's MURI hub trial, responder, timing
    /// config, results and feedback properties, scored by the AX-CPT evaluator. The task and the
    /// two-button response view are the test's own, so that the loop's rules (a tap during
    /// feedback, a pending timeout, the summary written once, the sequence length) are driven
    /// directly; MuriHubTests and DmccAxCptTests run the real tasks from a battery.
    /// </summary>
    [Collection("PlayerLoop")]
    public class GeneralTaskTests
    {
        private class ScoredTask : GeneralTask
        {
            public List<DmccAxCptDatasetItem> items;
            private DmccAxCptDatasetItem _item;

            /// <summary>
            /// The index comes from the InfiniteSequenceAlgorithmValue's SequenceIndex. With items
            /// {1, 0, 1}, index 3 is past the end, so NextTrial returns null, which is how the
            /// first test's task ends. Otherwise the same trial object is handed back for reuse.
            /// </summary>
            protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
            {
                int index = ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex;
                _item = index < items.Count ? items[index] : null;
                return _item == null ? null : currentTrial;
            }

            /// <summary>
            /// Reads _item, which NextTrial set for this trial, so evaluation depends on NextTrial
            /// having run first. A timed-out trial is scored wrong without consulting the
            /// evaluator.
            /// </summary>
            protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
            {
                bool timedOut = ((MuriHubResponderOutput)ResponderOutput(trialOutput)).timedOut;
                return new MuriHubTaskTrialResult
                {
                    timedOut = timedOut,
                    isCorrect = !timedOut && new DmccAxCptTrialEvaluator().Evaluate(_item, ResponseOutput(trialOutput).SelectedInt)
                };
            }

            protected override ITaskTrialFeedbackProperties CreateTrialFeedbackProperties(ITaskTrialOutput trialOutput, ITaskTrialResult trialResult)
            {
                // Feedback only carries whether the trial timed out.
                return new MuriHubFeedbackProperties { isTimeout = ((MuriHubTaskTrialResult)trialResult).timedOut };
            }
        }

        /// <summary>Two buttons report 0 and 1; feedback takes half a second.</summary>
        private class TwoButtonView : GeneralTaskResponseView, ITaskTrialFeedback
        {
            /// <summary>
            /// These elements are created as the view is constructed, which is why the test
            /// constructor makes the view only after PlayerLoop.Reset.
            /// </summary>
            public GeneralTaskResponseViewElements a = SceneObjects.Create<GeneralTaskResponseViewElements>();
            public GeneralTaskResponseViewElements b = SceneObjects.Create<GeneralTaskResponseViewElements>();
            public int dismissals;

            protected override void AddListeners()
            {
                a.button.onClick.AddListener(() => TappedButton(0));
                b.button.onClick.AddListener(() => TappedButton(1));
            }

            protected override void RemoveListeners()
            {
                a.button.onClick.RemoveAllListeners();
                b.button.onClick.RemoveAllListeners();
            }

            /// <summary>
            /// Counts each dismissal; the first test expects exactly one.
            /// </summary>
            protected override bool DoDismiss()
            {
                dismissals++;
                return false;
            }

            public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
            {
                // Feedback ends 0.5 s later. In the first test the tap 0.3 s after the first
                // answer falls inside this window, and the tap 0.6 s after falls outside it.
                RunAfterDelay(0.5f, () => done(this));
            }
        }

        private class Tally : GeneralTaskAccumulator, ITaskAccumulatorOutput
        {
            public readonly List<MuriHubTaskTrialResult> results = new List<MuriHubTaskTrialResult>();
            public readonly List<MuriHubResponderOutput> responses = new List<MuriHubResponderOutput>();

            public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
            {
                results.Add((MuriHubTaskTrialResult)taskTrialResult);
                // Reaches the responder output through the trial output's response output; these
                // casts assume the parts wired in Build.
                responses.Add((MuriHubResponderOutput)((GeneralTaskResponseOutput)((GeneralTaskTrialOutput)trialOutput).responseOutput).responderOutput);
            }

            /// <summary>
            /// Returns itself, so the summary logger receives this very tally, which the first test
            /// checks by identity.
            /// </summary>
            public override ITaskAccumulatorOutput Output() => this;
        }

        private class Summary : GeneralTaskSummaryLogger
        {
            public List<ITaskAccumulatorOutput> finalized = new List<ITaskAccumulatorOutput>();
            public override void Finalize(ITaskAccumulatorOutput accumulatorOutput) => finalized.Add(accumulatorOutput);
        }

        private readonly TwoButtonView _view;
        private readonly Tally _tally = new Tally();
        private readonly Summary _summary = new Summary();
        private bool _done;

        public GeneralTaskTests()
        {
            PlayerLoop.Reset();
            // Reset comes first so the view's scene objects are created for the fresh loop.
            _view = new TwoButtonView();
        }

        /// <summary>
        /// Each value in correct becomes one item's correct answer, in order. A null
        /// algorithmConfig sets no sequence length, so the task ends only when the items run out.
        /// </summary>
        private GeneralTask Build(SimpleSequenceAlgorithmConfig algorithmConfig, params int[] correct)
        {
            return new GeneralTaskBuilder()
                .SetTask(new ScoredTask { items = correct.Select(c => new DmccAxCptDatasetItem { correct = c }).ToList() })
                .SetAlgorithm(new InfiniteSequenceAlgorithm())
                .SetAlgorithmConfig(algorithmConfig)
                .SetTrial(new MuriHubTaskTrial())
                .SetResponseView(_view)
                .SetResponder(new MuriHubResponder())
                .SetResponderConfig(new MuriHubResponderConfig { timingConfig = new MuriHubTimingConfig() })
                .SetAccumulator(_tally)
                .SetSummaryLogger(_summary)
                .Build();
        }

        private void Tap(GeneralTaskResponseViewElements item)
        {
            item.button.OnPointerClick(null);
        }

        [Fact]
        public void ScoresCorrectWrongAndTimedOutTrialsWaitsForFeedbackAndEndsWhenTheItemsRunOut()
        {
            // Items 1, 0, 1: tapping b answers 1, which is right for the first item and wrong for
            // the second, and the third is left to time out.
            Build(null, 1, 0, 1).Begin(_ => _done = true);

            PlayerLoop.RunFor(0.5f);
            Tap(_view.b);
            PlayerLoop.RunFor(0.3f);
            // Feedback is still showing: the tap finds no trial waiting for it.
            Tap(_view.a);
            Assert.Single(_tally.results);
            PlayerLoop.RunFor(0.3f);
            Tap(_view.b);
            // The 15 s limit leaves room for the third trial's ten-second timeout plus the earlier
            // half-second feedback windows.
            Assert.True(PlayerLoop.RunUntil(() => _done, 15f));

            Assert.Equal(new[] { (true, false), (false, false), (false, true) },
                _tally.results.Select(r => (r.isCorrect, r.timedOut)));
            // The timeout of the second trial is its own ten seconds, whatever was pending from
            // the answered trials before it.
            Assert.InRange(_tally.responses[2].elapsedTime, 9.9, 10.1);
            // The first tap came after 0.5 s of RunFor, so its elapsed time sits just above that.
            Assert.InRange(_tally.responses[0].elapsedTime, 0.5, 0.55);
            // The summary is finalized exactly once.
            Assert.Equal(new ITaskAccumulatorOutput[] { _tally }, _summary.finalized);
            Assert.Equal(1, _view.dismissals);
        }

        [Fact]
        public void AConfiguredSequenceLengthEndsTheTaskBeforeTheItemsRunOut()
        {
            // A sequence length of 1 with two items ends the task after the first trial.
            Build(new SimpleSequenceAlgorithmConfig { sequenceLength = 1 }, 0, 0).Begin(_ => _done = true);

            // Button a reports 0, matching the item's correct value of 0, so the single result is
            // correct.
            Tap(_view.a);
            // One second is enough because only the half-second feedback follows the tap.
            Assert.True(PlayerLoop.RunUntil(() => _done, 1f));

            Assert.Single(_tally.results);
            Assert.True(_tally.results[0].isCorrect);
        }
    }
}
