using System.IO;
using Stimuli;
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
        [Fact]
        public void AQuitAbortsTheBatteryOnlyOnceConfirmed()
        {
            PlayerLoop.Reset();
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            BatteryTests.StagePanel panel = null;
            BatteryManager.BeginBattery("quit", BatteryFile.Parse(@"{""Stages"": [{""Type"": ""MotTask""}]}"),
                null, stageInfo => panel = SceneObjects.Create<BatteryTests.StagePanel>());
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
