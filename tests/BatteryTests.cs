using System.IO;
using System.Linq;
using Launch;
using LightJson;
using Stimuli;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    [Collection("PlayerLoop")]
    public class BatteryTests
    {
        private const string SoundCheck = @"{""Type"": ""SoundConfigurationOptions"", ""RequireMaxVolume"": true,
            ""SoundLevelTitle"": ""Volume"", ""SoundLevelMessage"": ""Turn it up.""}";

        private static string NewFolder()
        {
            PlayerLoop.Reset();
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Application.persistentDataPath = folder;
            return folder;
        }

        [Fact]
        public void TheSoundDialogShowsItsMessageAndAdvancesOnlyOnceTheVolumeIsAtMaximum()
        {
            NewFolder();
            NativeMethods.Volume = 0.5f;
            SoundLevelDialog dialog = SceneObjects.Create<SoundLevelDialog>();
            BatteryFile battery = BatteryFile.Parse(@"{""Stages"": [], ""Configurations"": [" + SoundCheck + "]}");

            BatteryManager.BeginBattery("sound", battery, dialog, stageInfo => null);
            Assert.Equal("Turn it up.", dialog.transform.Find("bodyText").GetComponent<Text>().text);
            PlayerLoop.RunFor(2f);
            Assert.True(BatteryManager.IsRunningBattery);

            NativeMethods.Volume = 1f;
            PlayerLoop.RunFor(0.3f);
            Assert.False(BatteryManager.IsRunningBattery);
            Assert.False(BatteryManager.WasAborted);
        }

        [Fact]
        public void AStageThatNoPanelRunsAbortsTheBatteryWhenTheSoundDialogHandsOnToIt()
        {
            string folder = NewFolder();
            string battery = Path.Combine(folder, "battery.json");
            string input = Path.Combine(folder, "input.txt");
            File.WriteAllText(battery, @"{""Stages"": [{""Type"": ""MotTask""}], ""Configurations"": [" + SoundCheck + "]}");
            File.WriteAllLines(input, new[] { "volume 0.5", "wait 1", "volume 1" });

            Assert.Equal(1, Launcher.Main(new[] { battery, "--input", input, "--out", folder }));

            string log = Directory.GetFiles(folder, "SessionLog.json", SearchOption.AllDirectories).Single();
            JsonArray entries = JsonValue.Parse(File.ReadAllText(log))["Data"].AsJsonArray;
            Assert.Equal(new[] { "Battery", "Abort", "Battery", "End" }, entries.Select(e => e["ElementType"].AsString));
            Assert.Equal("Failed at stage 1", entries[1]["Reason"].AsString);
            Assert.InRange(entries[1]["Time"].AsNumber - entries[0]["Time"].AsNumber, 1000, 1300);
        }
    }
}
