using System.Collections.Generic;
using System.IO;
using System.Linq;
using CoreSequence;
using LightJson;
using NewDmccCuedTaskSwitching;
using UnityEngine;
using Xunit;
using static Tests.DmccAxCptTests;

namespace Tests
{
    /// <summary>
    /// Runs the cued task switching's examples of the start and reads its logs: the trial rows of
    /// the assessment and a summary per task (practice, remedial, ..., then the assessment).
    /// </summary>
    [Collection("PlayerLoop")]
    public class DmccCuedTaskSwitchingTests
    {
        /// <summary>
        /// Each variant through its panel: the old task from its own stage with three rounds and
        /// hub-managed from a MURI hub stage with one, the new one from its stage. The assessment:
        /// G2 and U9 answered right, B6 wrong, and I8's answer window, which opens with the probe,
        /// timed out.
        /// </summary>
        [Theory]
        [InlineData("dmcc-cued-task-switching", "", "1:1/0/0 1:1/0/0 1:1/0/0 1:1/0/0 1:1/0/0 1:1/0/0 4:2/1/1", "DmccCuedTaskSwitching_7.json")]
        [InlineData("dmcc-cued-task-switching-hub", "MuriHubTaskStageInfo=DmccCuedTaskSwitchingTaskModePanel", "1:1/0/0 1:1/0/0 4:2/1/1", "DmccCuedTaskSwitching_3.json")]
        [InlineData("new-dmcc-cued-task-switching", "", "1:1/0/0 1:1/0/0 1:1/0/0 1:1/0/0 1:1/0/0 1:1/0/0 4:2/1/1", "NewDmccCuedTaskSwitching_7.json")]
        public void EachPathRunsItsStagesAndLogsTheAssessment(string example, string panel, string summaries, string assessment)
        {
            string session = Run(Example(example + ".json"), Example(example + ".txt"), panel == "" ? new string[0] : new[] { "--panel", panel });

            Assert.Equal(summaries, Summaries(session));
            JsonValue[] trials = DmccAxCptTests.Data(session, assessment).Where(r => r["Event"].AsString == "Trial").ToArray();
            Assert.Equal("G2 U9 B6 I8", string.Join(" ", trials.Select(t => t["Probe"].AsString)));
            Assert.Equal("2 1 2 0", string.Join(" ", trials.Select(t => t["Response"].AsInteger)));
            Assert.Equal(new[] { true, true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
            Assert.Equal(new[] { false, false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
            Assert.Equal("switch repeat switch switch", string.Join(" ", trials.Select(t => t["SwitchTrial"].AsString)));
            Assert.All(trials.Take(3), t => Assert.InRange(t["ResponseTime"].AsNumber - t["ResponseStartTime"].AsNumber, 0, 100));
        }

        /// <summary>
        /// Practice on trial 0 (its index 99 out of range, skipped) and the assessment on trial 1,
        /// both left to time out: the remedial round runs on the practice's trial after the failed
        /// practice, when it is enabled.
        /// </summary>
        [Theory]
        [InlineData(true, "1:0/0/1 1:0/0/1 1:0/0/1", "A4 A4 K7")]
        [InlineData(false, "1:0/0/1 1:0/0/1", "A4 K7")]
        public void TheRemedialRoundFollowsAFailedPractice(bool enableRemedial, string summaries, string probes)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string battery = Path.Combine(folder, "battery.json");
            string input = Path.Combine(folder, "input.txt");
            File.WriteAllText(battery, @"{""Stages"": [{""Type"": ""DmccCuedTaskSwitchingTask"", ""EnableTutorial"": false,
                ""EnableTutorial2"": false, ""EnablePractice2"": false, ""EnableTutorial3"": false, ""EnablePractice3"": false,
                ""PracticeTrials"": ""99, 0"", ""Trials"": ""1"", ""EnableRemedial"": " + (enableRemedial ? "true" : "false") + "}]}");
            File.WriteAllLines(input, new[] { "click Continue", "wait 0.1", "click Continue", "wait 0.1", "click Continue" });

            string session = Run(battery, input);

            Assert.Equal(summaries, Summaries(session));
            Assert.Equal(probes, string.Join(" ", Directory.GetFiles(session, "DmccCuedTaskSwitching*.json")
                .OrderBy(f => f.Length).ThenBy(f => f)
                .Select(f => DmccAxCptTests.Data(session, f).First(r => r["Event"].AsString == "Trial")["Probe"].AsString)));
        }

        /// <summary>
        /// The new task from a stage with keys (Z, M) and their labels: M answers G2 right and U9
        /// wrong, as the right button would; X, pressed during U9 and B6, answers nothing, so B6
        /// times out. The buttons show their keys on the screen print.
        /// </summary>
        [Fact]
        public void TheNewTasksStageKeysAnswerAsItsButtonsAndNoOtherKeyDoes()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string battery = Path.Combine(folder, "battery.json");
            string input = Path.Combine(folder, "input.txt");
            File.WriteAllText(battery, @"{""Stages"": [{""Type"": ""NewDmccCuedTaskSwitchingTask"", ""TaskOnly"": true, ""Trials"": ""3, 4, 5"",
                ""UsingKeyboardInputs"": true, ""KeyboardInputs"": ""Z, M"", ""UsingKeyboardTextLabels"": true}]}");
            File.WriteAllLines(input, new[] { "wait 7.5", "key M", "wait 12.2", "key X", "wait 0.1", "key M", "wait 12.1", "key X" });

            string session = null;
            string screen = KeyboardTests.Console(() => session = Run(battery, input, "--screen"));

            JsonValue[] trials = DmccAxCptTests.Data(session, "NewDmccCuedTaskSwitching.json").Where(r => r["Event"].AsString == "Trial").ToArray();
            Assert.Equal("G2:2 U9:2 B6:0", string.Join(" ", trials.Select(t => t["Probe"].AsString + ":" + t["Response"].AsInteger)));
            Assert.Equal(new[] { true, false, false }, trials.Select(t => t["IsCorrect"].AsBoolean));
            Assert.Equal(new[] { false, false, true }, trials.Select(t => t["TimedOut"].AsBoolean));
            Assert.Contains("leftKeyLabel: \"(Z)\"", screen);
            Assert.Contains("rightKeyLabel: \"(M)\"", screen);
        }
    
        private class RecordingView : ISequenceEventHandler
        {
            public readonly List<(float time, string step)> log = new List<(float, string)>();
            public ISequenceResponseHandle<int> handle;

            public void ShowElement(string key, object content = null) => log.Add((Time.time, "show " + key));

            public void HideElement(string key) => log.Add((Time.time, "hide " + key));

            public void HandleSequenceEvent(ISequenceEvent e) { }

            public void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle)
            {
                handle = (ISequenceResponseHandle<int>)responseHandle;
            }
        }

        /// <summary>
        /// The new task's trial sequences, answered 0.5 s after the probe's onset: with fixed
        /// stimulus durations the probe stays up its 2 s and the trial lasts the 3 s answer window;
        /// without, the probe goes and the trial ends with the answer.
        /// </summary>
        [Theory]
        [InlineData(true, 2f, 3f)]
        [InlineData(false, 0.5f, 0.5f)]
        public void TheProbeStaysUpOnlyWithFixedDurations(bool fixedStimDuration, float probeShown, float trialAfterProbe)
        {
            PlayerLoop.Reset();
            var view = new RecordingView();
            var controller = new DmccCuedTaskSwitchingTrialSequenceController();
            controller.Build(new GeneralTrialSequenceControllerConfig
            {
                TrialConfig = new DmccCuedTaskSwitchingTaskTrialConfig
                {
                    timingConfig = new DmccCuedTaskSwitchingTimingConfig
                    {
                        itiDuration = 0.5f, cueDuration = 0.5f, delayDuration = 0.5f, probeDuration = 2f,
                        responseTimeoutTime = 3f, fixedStimDuration = fixedStimDuration
                    }
                },
                StimulusView = view,
                ResponseView = view
            });
            ITrialSequenceOutput output = null;
            controller.Run(o => output = o);

            Assert.True(PlayerLoop.RunUntil(() => view.handle != null, 2f));
            float probe = view.log.Single(e => e.step == "show Probe").time;
            PlayerLoop.RunFor(0.5f);
            view.handle.Respond(2);
            Assert.True(PlayerLoop.RunUntil(() => output != null, 3f));

            Assert.Equal(2, ((SimpleResponseTrialSequenceOutput<int>)output).Response.Value);
            Assert.InRange(view.log.Single(e => e.step == "hide Probe").time - probe, probeShown - 0.01f, probeShown + 0.1f);
            Assert.InRange(Time.time - probe, trialAfterProbe - 0.01f, trialAfterProbe + 0.1f);
        }
    }
}
