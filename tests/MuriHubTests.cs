using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Launch;
using Stimuli;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A battery of one MURI hub stage, old and new, run in the scene the start makes for it and
    /// fed the input script of its example: the shipped data file's four trials, the first
    /// answered, the second let time out, the third answered right and the fourth wrong. The
    /// panels differ from the program's only in keeping the tasks of their controller, where the
    /// task holds the result it evaluated for each trial.
    /// </summary>
    [Collection("PlayerLoop")]
    public class MuriHubTests
    {
        private static Func<List<ITask>> _tasks;

        private class OldController : MuriHub.MuriHubTaskController
        {
            protected override JALVOTIA.Core.ITasksProvider CreateTasksProvider()
            {
                var provider = base.CreateTasksProvider();
                _tasks = () => provider.Tasks;
                return provider;
            }
        }

        private class OldPanel : MuriHubTaskModePanel
        {
            protected override JALVOTIA.Core.ICoreTaskController CreateController() => new OldController();
        }

        private class NewController : NewMuriHub.MuriHubTaskController
        {
            protected override NewMuri.Core.ITasksProvider CreateTasksProvider()
            {
                var provider = base.CreateTasksProvider();
                _tasks = () => provider.Tasks;
                return provider;
            }
        }

        private class NewPanel : NewMuriHubTaskModePanel
        {
            protected override NewMuri.Core.ICoreTaskController CreateController() => new NewController();
        }

        /// <summary>
        /// Each trial's selected button, whether it was scored correct and whether it timed out,
        /// and the colour of the x when the timeout was scored.
        /// </summary>
        private static (List<(int, bool, bool)> trials, Color x) Run(string stageType, Type panel)
        {
            PlayerLoop.Reset();
            _tasks = null;
            Application.persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var script = new InputScript(new[] { "wait 2", "click itemA/button", "wait 6", "click itemB/button", "wait 1.5", "click itemB/button" });
            PlayerLoop.AddFrameCallback(script.Advance);
            BatteryFile battery = BatteryFile.Parse($@"{{""Stages"": [{{""Type"": ""{stageType}"", ""TrialTimeoutTime"": 4}}]}}");
            BatteryManager.BeginBattery("hub", battery, null, stage => Scenes.Create(panel, stage.GetType().Name));

            var trials = new List<(int, bool, bool)>();
            Color x = default;
            for (ITaskTrialResult last = null; BatteryManager.IsRunningBattery && Time.time < 60;)
            {
                PlayerLoop.Step();
                var task = (GeneralTask)_tasks?.Invoke().SingleOrDefault();
                if (task?.TrialResult is GeneralTaskTrialResult result && result != last)
                {
                    last = result;
                    var output = (GeneralTaskResponseOutput)((GeneralTaskTrialOutput)task.TrialOutput).responseOutput;
                    trials.Add((output.SelectedInt, result.isCorrect, result.timedOut));
                    x = result.timedOut ? UnityEngine.Object.FindObjectsOfType<Image>().Single(i => i.name == "x").color : x;
                }
            }
            Assert.False(BatteryManager.IsRunningBattery || BatteryManager.WasAborted);
            return (trials, x);
        }

        [Theory]
        [InlineData("MuriHubTask", typeof(OldPanel))]
        [InlineData("NewMuriHubTask", typeof(NewPanel))]
        public void EachTrialIsScoredAndATimeoutShowsTheRedX(string stageType, Type panel)
        {
            var (trials, x) = Run(stageType, panel);

            // The hub's evaluator counts every answer correct, the wrong one too; a timeout is
            // scored incorrect.
            Assert.Equal(new[] { (0, true, false), (-1, false, true), (1, true, false), (1, true, false) }, trials);
            Assert.Equal(Color.red, x);
        }
    }
}
