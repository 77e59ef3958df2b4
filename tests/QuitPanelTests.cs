using System;
using System.IO;
using JALVOTIA.Core;
using Stimuli;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The quit button that CoreTaskModePanel shows beside a running task: the battery aborts
    /// only once the quit is confirmed.
    /// </summary>
    [Collection("PlayerLoop")]
    public class QuitPanelTests
    {
        /// <summary>A stage's panel whose task is still running.</summary>
        private class RunningTaskPanel : CoreTaskModePanel
        {
            private class RunningController : ICoreTaskController
            {
                public ITaskController Configure(ICoreTaskControllerConfig config) => this;
                public void Begin(Action<ITaskController> done) { }
            }

            protected override ICoreTaskController CreateController() => new RunningController();
        }

        [Fact]
        public void AQuitAbortsTheBatteryOnlyOnceConfirmed()
        {
            PlayerLoop.Reset();
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            RunningTaskPanel panel = null;
            BatteryManager.BeginBattery("quit", BatteryFile.Parse(@"{""Stages"": [{""Type"": ""MotTask""}]}"),
                SceneObjects.Create<SoundLevelDialog>(), stageInfo => panel = SceneObjects.Create<RunningTaskPanel>());
            void Tap(string button) => panel.transform.Find("quitPanelViewElements/" + button).GetComponent<Button>().OnPointerClick(null);

            // The confirmation is not offered until quit is tapped, and cancelling withdraws it.
            Tap("confirmQuitButton");
            Tap("quitButton");
            Tap("cancelQuitButton");
            Tap("confirmQuitButton");
            Assert.True(BatteryManager.IsRunningBattery);

            Tap("quitButton");
            Tap("confirmQuitButton");
            Assert.False(BatteryManager.IsRunningBattery);
            Assert.True(BatteryManager.WasAborted);
        }
    }
}
