/*
 * Drives the fluency trial sequence controller and its tutorial variant through a GeneralTask
 * assembled by GeneralTaskBuilder, stepping simulated time with PlayerLoop. FluencyTask hands back
 * the same trial until the algorithm's sequence index reaches its trial count, and it collects
 * each trial's sequence output. Both RecordingViews write to one log, so show and hide entries
 * from the stimulus and response views interleave in time order. The response view keeps the
 * latest response handle, and the tests answer through that handle. xUnit creates a fresh instance
 * for each test, so the log, views and task always start empty.
 */
using System.Collections.Generic;
using System.Linq;
using CoreSequence;
using EFMatFluency;
using TaskPattern;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the program's fluency trial sequence controllers inside GeneralTask's trials, as a
    /// builder's UseTrialSequenceController joins them; the task reads the response from the
    /// trial's sequence output as EFMatFluencyTask does. The views record what the sequences show.
    /// </summary>
    [Collection("PlayerLoop")]
    public class TrialSequenceTests
    {
        private class FluencyTask : GeneralTask
        {
            public int trials;
            public readonly List<SimpleResponseTrialSequenceOutput<int>> outputs = new List<SimpleResponseTrialSequenceOutput<int>>();

            /// <summary>
            /// The same trial object is reconfigured with a default timing config on every call.
            /// Returning null once SequenceIndex reaches trials ends the run, so with trials = 2
            /// the tests see two outputs. The cast only works because Begin always sets an
            /// InfiniteSequenceAlgorithm.
            /// </summary>
            protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
            {
                currentTrial.Configure(new EFMatFluencyTrialConfig { timingConfig = new EFMatFluencyTimingConfig() });
                return ((InfiniteSequenceAlgorithmValue)algorithmValue).SequenceIndex < trials ? currentTrial : null;
            }

            protected override ITaskTrialResult EvaluateTrial(ITaskTrial trial, ITaskTrialOutput trialOutput)
            {
                // Every response in these tests is an int, so the output is cast to the int
                // response type. Null is returned because no result is scored here.
                outputs.Add((SimpleResponseTrialSequenceOutput<int>)SequenceOutput(trialOutput));
                return null;
            }
        }

        private class RecordingView : GeneralTaskResponseView
        {
            public readonly List<string> log;
            public ISequenceResponseHandle<int> handle;

            public RecordingView(List<string> log)
            {
                this.log = log;
            }

            /// <summary>
            /// Times are formatted to two decimals so the log can be compared exactly with
            /// frame-stepped times.
            /// </summary>
            public override void ShowElement(string key, object content = null) => log.Add($"{Time.time:0.00} show {key}");

            public override void HideElement(string key) => log.Add($"{Time.time:0.00} hide {key}");

            public override void HandleSequenceEvent(ISequenceEvent e) => log.Add(e.Id);

            public override void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
            {
                // Only int responses occur here; for any other T this cast would throw
                // InvalidCastException.
                handle = (ISequenceResponseHandle<int>)responseHandle;
            }
        }

        private readonly List<string> _log = new List<string>();
        private readonly RecordingView _stimulusView;
        private readonly RecordingView _responseView;
        private readonly FluencyTask _task;
        /// <summary>
        /// _done is set by the completion callback that Begin passes to the task.
        /// </summary>
        private bool _done;

        public TrialSequenceTests()
        {
            PlayerLoop.Reset();
            _stimulusView = new RecordingView(_log);
            _responseView = new RecordingView(_log);
            _task = new FluencyTask();
        }

        /// <summary>
        /// The task is built and started in one step; the tutorial test expects its trial to have
        /// started before this returns.
        /// </summary>
        private void Begin(GeneralTrialSequenceController controller, int trials)
        {
            _task.trials = trials;
            new GeneralTaskBuilder()
                .SetTask(_task)
                .SetAlgorithm(new InfiniteSequenceAlgorithm())
                .SetTrial(new EFMatFluencyTaskTrial())
                .SetStimulusView(_stimulusView)
                .SetResponseView(_responseView)
                .SetResponder(new GeneralTaskResponder())
                .SetTrialSequenceController(controller)
                .Build()
                .Begin(_ => _done = true);
        }

        [Fact]
        public void TheResponseOrItsTimeoutEndsTheTrialAndTheOutputCarriesItWithItsTimes()
        {
            Begin(new EFMatFluencyTrialSequenceController(), 2);

            // First waits up to 2 s for the response to be requested, which happens after the 1 s
            // preparation.
            Assert.True(PlayerLoop.RunUntil(() => _responseView.handle != null, 2f));
            // Answering 1.5 s after the keypad appears gives the expected response time of about
            // 1500 ms.
            PlayerLoop.RunFor(1.5f);
            _responseView.handle.Respond(12);
            // An answer after the first is ignored.
            _responseView.handle.Respond(13);
            Assert.True(PlayerLoop.RunUntil(() => _task.outputs.Count == 1, 0.1f));
            // The handle is kept so the test can later confirm that the second trial asked through
            // a new one.
            ISequenceResponseHandle<int> answered = _responseView.handle;
            _log.Add("next trial");
            // The second trial is left unanswered; 8 s covers its preparation plus the keypad's 5
            // s timeout.
            Assert.True(PlayerLoop.RunUntil(() => _done, 8f));

            // The problem shows after its 1 s preparation and the keypad with it; the problem hides
            // a frame after the response, or 3 s after it showed while the keypad waits out its 5 s.
            // The next trial starts when both sequences have ended.
            Assert.Equal(new[]
            {
                "1.00 show stim", "1.00 show resp", "2.53 hide resp", "2.55 hide stim", "next trial",
                "3.55 show stim", "3.55 show resp", "6.55 hide stim", "8.55 hide resp"
            }, _log);
            Assert.NotSame(answered, _responseView.handle);
            ResponseStepResult<int> response = _task.outputs[0].Response, timeout = _task.outputs[1].Response;
            // The value 12 rather than 13 confirms that the second Respond was ignored.
            Assert.Equal((12, false), (response.Value, response.TimedOut));
            // The upper bound allows for about a frame of lag between Respond and the recorded
            // time.
            Assert.InRange(response.ResponseTime - response.StartTime, 1500d, 1520d);
            Assert.Equal((0, true), (timeout.Value, timeout.TimedOut));
            // A timeout is expected to be recorded close to the keypad's 5 s limit.
            Assert.InRange(timeout.ResponseTime - timeout.StartTime, 4990d, 5020d);
            // No hardware timestamp is set, so the hardware time is expected to stay at -1.
            Assert.Equal(-1d, response.ResponseTimeHardware);
        }

        [Fact]
        public void ATutorialTrialRunsTheSequencesItsScriptQueuesAndEndsAtAnEndStepOrAnAbort()
        {
            EFMatFluencyTutorialTrialSequenceController controller = new EFMatFluencyTutorialTrialSequenceController(default);
            bool started = false;
            // Queued before the trial starts, the events wait for it.
            controller.QueueEvent(new TutorialSequenceEventQueueEvent
            {
                type = TutorialSequenceEventQueueEventType.WaitUntilTrialStart,
                doneCallback = () => started = true
            });
            controller.QueueEvent(Run("showResponse"));
            // The wait event completes only when a trial starts, so it is still pending before
            // Begin.
            Assert.False(started);

            // Starting the task starts the first trial, which releases the queued wait and runs
            // showResponse.
            Begin(controller, 2);
            Assert.True(started);
            controller.QueueEvent(Run("tap4"));
            controller.QueueEvent(Run("hideStim"));
            // A response alone does not end a tutorial trial: after a further second, no output
            // has been collected.
            _responseView.handle.Respond(4);
            PlayerLoop.RunFor(1f);
            Assert.Empty(_task.outputs);
            // Running tapGo ends the first trial, and its output arrives within 0.1 s.
            controller.QueueEvent(Run("tapGo"));
            Assert.True(PlayerLoop.RunUntil(() => _task.outputs.Count == 1, 0.1f));

            // endTask aborts the second trial, and the task then finishes.
            controller.QueueEvent(Run("endTask"));
            Assert.True(PlayerLoop.RunUntil(() => _done, 0.1f));

            // The tap entries come from HandleSequenceEvent ids; show and hide entries come from
            // the sequences the script ran.
            Assert.Equal(new[] { "0.00 show resp", "tap4", "0.00 hide stim", "tapGo" }, _log);
            Assert.Equal((4, false), (_task.outputs[0].Response.Value, _task.outputs[0].Response.TimedOut));
            Assert.Null(_task.outputs[0].abortRequest);
            // The second trial's response step was never run: its result is the one it was made with.
            Assert.Equal((0, false, -1d), (_task.outputs[1].Response.Value, _task.outputs[1].Response.TimedOut, _task.outputs[1].Response.StartTime));
            Assert.Equal("Tutorial ended.", _task.outputs[1].abortRequest.reason);
        }

        private static TutorialSequenceEventQueueEvent Run(string key)
        {
            // Wraps a sequence key into a RunSequence queue event for the tutorial controller.
            return new TutorialSequenceEventQueueEvent { type = TutorialSequenceEventQueueEventType.RunSequence, key = key };
        }
    }
}
