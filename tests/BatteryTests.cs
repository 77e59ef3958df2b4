/*
 * Tests how BatteryManager and Launcher run batteries: stages begin one after another through
 * panels from a factory, a sound-level dialog holds the start until the volume is at maximum, and
 * bad input or unrunnable stages give exit codes and log entries. NewFolder resets the static
 * PlayerLoop and points persistentDataPath at a fresh folder, so each test starts without frames
 * or files left from another. The PlayerLoop collection keeps these tests from running in parallel
 * with the others that drive frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BGC.Scripting;
using JALVOTIA.Core;
using Launch;
using LightJson;
using Stimuli;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    [Collection("PlayerLoop")]
    public class BatteryTests
    {
        /// <summary>
        /// A configuration that requires maximum volume and shows its message before any stage.
        /// </summary>
        private const string SoundCheck = @"{""Type"": ""SoundOptions"", ""RequireMaxVolume"": true,
            ""SoundLevelTitle"": ""Volume"", ""SoundLevelMessage"": ""Turn it up.""}";

        private static string NewFolder()
        {
            PlayerLoop.Reset();
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Application.persistentDataPath = folder;
            return folder;
        }

        /// <summary>
        /// A panel of the CoreTaskModePanel family whose controller is done when the test says.
        /// </summary>
        public class StagePanel : CoreTaskModePanel, ICoreTaskController
        {
            /// <summary>
            /// Stored by Begin; the test invokes it to mark the stage finished.
            /// </summary>
            public Action<ITaskController> done;

            /// <summary>
            /// Exposes the protected stage settings and script context so the test can inspect
            /// them.
            /// </summary>
            public GeneralBatteryStageInfo StageInfo => baseStageInfo;

            public GlobalRuntimeContext ScriptContext => scriptContext;

            /// <summary>
            /// The panel is its own controller, so Begin on the panel is what the battery calls.
            /// </summary>
            public ITaskController Configure(ICoreTaskControllerConfig config) => this;

            public void Begin(Action<ITaskController> done) => this.done = done;

            /// <summary>
            /// Quits as though the user had already confirmed.
            /// </summary>
            public void Quit() => OnConfirmedQuit();

            protected override ICoreTaskController CreateController() => this;
        }

        [Fact]
        public void EachStageBeginsOnceThePanelBeforeIsDoneAndAConfirmedQuitEndsTheBattery()
        {
            NewFolder();
            var panels = new List<StagePanel>();
            BatteryFile battery = BatteryFile.Parse(@"{""Stages"": [{""Type"": ""MotTask"", ""StageLabel"": ""A""},
                {""Type"": ""MotTask"", ""StageLabel"": ""B""}, {""Type"": ""MotTask"", ""StageLabel"": ""C""}]}");

            // There is no dialog here. The factory is called once for each stage as that stage
            // begins, so only stage A exists right after the start.
            BatteryManager.BeginBattery("order", battery, null, stageInfo =>
            {
                panels.Add(SceneObjects.Create<StagePanel>());
                return panels.Last();
            });
            Assert.Equal(new[] { "A" }, panels.Select(p => p.StageInfo.StageLabel));
            panels[0].done(panels[0]);
            Assert.Equal(new[] { "A", "B" }, panels.Select(p => p.StageInfo.StageLabel));
            // Every stage shares one script context.
            Assert.Same(panels[0].ScriptContext, panels[1].ScriptContext);

            // Quitting in B ends the battery as aborted, and C's panel is never created.
            panels[1].Quit();
            Assert.Equal(2, panels.Count);
            Assert.False(BatteryManager.IsRunningBattery);
            Assert.True(BatteryManager.WasAborted);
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
            // At half volume, two seconds of frames leave the battery waiting on the dialog.
            PlayerLoop.RunFor(2f);
            Assert.True(BatteryManager.IsRunningBattery);

            NativeMethods.Volume = 1f;
            // Once the volume is at maximum, 0.3 seconds is enough for the dialog to hand on. The
            // battery has no stages, so it ends without aborting.
            PlayerLoop.RunFor(0.3f);
            Assert.False(BatteryManager.IsRunningBattery);
            Assert.False(BatteryManager.WasAborted);
        }

        [Fact]
        public void AnUnknownInputActionOrABatteryFileCutShortCannotBegin()
        {
            string folder = NewFolder();
            string battery = Path.Combine(folder, "battery.json");
            string input = Path.Combine(folder, "input.txt");
            File.WriteAllText(battery, @"{""Stages"": []}");
            File.WriteAllLines(input, new[] { "wait 1", "tap sun" });
            // An unknown input action and a truncated battery file both give exit code 2.
            Assert.Equal(2, Launcher.Main(new[] { battery, "--input", input, "--out", folder }));

            File.WriteAllText(battery, @"{""Stages"": [ {""Type"": ""SkinningTask""");
            Assert.Equal(2, Launcher.Main(new[] { battery, "--out", folder }));
        }

        [Fact]
        public void AStageThatNoPanelRunsAbortsTheBatteryWhenTheSoundDialogHandsOnToIt()
        {
            string folder = NewFolder();
            string battery = Path.Combine(folder, "battery.json");
            string input = Path.Combine(folder, "input.txt");
            File.WriteAllText(battery, @"{""Stages"": [{""Type"": ""MotTask""}], ""Configurations"": [" + SoundCheck + "]}");
            File.WriteAllLines(input, new[] { "volume 0.5", "wait 1", "volume 1" });

            // The one stage has no panel (the factory comes from Launcher), so the run exits with
            // code 1.
            Assert.Equal(1, Launcher.Main(new[] { battery, "--input", input, "--out", folder }));

            string log = Directory.GetFiles(folder, "SessionLog.json", SearchOption.AllDirectories).Single();
            JsonArray entries = JsonValue.Parse(File.ReadAllText(log))["Data"].AsJsonArray;
            Assert.Equal(new[] { "Battery", "Abort", "Battery", "End" }, entries.Select(e => e["ElementType"].AsString));
            Assert.Equal("Failed at stage 1", entries[1]["Reason"].AsString);
            // The abort follows the scripted one-second wait at half volume. Its Time is therefore
            // expected 1000 to 1300 after the battery entry's Time.
            Assert.InRange(entries[1]["Time"].AsNumber - entries[0]["Time"].AsNumber, 1000, 1300);
        }

        /// <summary>
        /// The battery's entry in the session summary log lists the summaries that its two stages
        /// wrote to the battery log.
        /// </summary>
        [Fact]
        public void TheSessionSummaryListsTheSummaryOfEachStage()
        {
            string session = DmccAxCptTests.Run(DmccAxCptTests.Example("poly-rules.json"), DmccAxCptTests.Example("poly-rules.txt"));

            // The battery log holds one summary per stage, and the session summary log repeats
            // exactly that array.
            JsonArray summaries = DmccAxCptTests.Data(session, "Battery.json");
            Assert.Equal(2, summaries.Count);
            Assert.Equal(summaries.ToString(), DmccAxCptTests.Data(session, "SessionSummaryLog.json").Single()["Summary"].ToString());
        }
    }
}
