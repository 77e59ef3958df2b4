using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Core.AssetManagement;
using Launch;
using LightJson;
using Stimuli;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static Tests.DmccAxCptTests;

namespace Tests
{
    /// <summary>
    /// The reading stages and the SOM stages, each through its bootstrapper; the SOM data bundled
    /// or downloaded; the tracks' bundle released; the reading panel's quit.
    /// </summary>
    [Collection("PlayerLoop")]
    public class MNReadSomTests
    {
        private static readonly Lazy<string> SomSession = new Lazy<string>(() => Run(Example("som.json"), Example("som.txt")));

        /// <summary>
        /// The scene's sound level dialog, hidden, as the start makes it.
        /// </summary>
        private static SoundLevelDialog Dialog()
        {
            var dialog = SceneObjects.Create<SoundLevelDialog>();
            dialog.gameObject.SetActive(false);
            return dialog;
        }

        private static string Column(string session, string log, string column) =>
            string.Join(" ", DmccAxCptTests.Data(session, log).Where(r => r["Event"].AsString == "Trial").Select(r => r[column].ToString().Trim('"')));

        /// <summary>
        /// Each SOM stage of the example, on its bundled trials, through its bootstrapper: its
        /// summary in the battery log (the listening one has no right answers) and a column of its
        /// rows; the dummy stage after them lets the battery complete.
        /// </summary>
        [Theory]
        [InlineData(0, "SOMListening.json", "Id", "listen1 listen2", "2:0/0/0")]
        [InlineData(1, "MART.json", "FalseAlarms", "0 1 0", "3:1/1/1")]
        [InlineData(2, "SMET.json", "Response", "same same null", "3:1/1/1")]
        public void EachSomStageRunsThroughItsBootstrapper(int stage, string log, string column, string values, string summary)
        {
            Assert.Equal(summary, Summaries(SomSession.Value).Split(' ')[stage]);
            Assert.Equal(values, Column(SomSession.Value, log, column));
        }

        /// <summary>
        /// The reading stage (on the staircase: a level smaller after a sentence read without an
        /// error, a level back after one with errors or timed out, the letters' size on the screen
        /// with it) and the VR stage (the reading chart's sizes, one a sentence), each through its
        /// bootstrapper; the old reading stage, which no panel runs, then aborts the battery.
        /// </summary>
        [Fact]
        public void TheReadingStagesRunAndTheOldOneStopsTheBattery()
        {
            PlayerLoop.Reset();
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.Equal(1, Launcher.Main(new[] { Example("mnread.json"), "--input", Example("mnread.txt"), "--out", folder }));
            string session = Directory.GetDirectories(Path.Combine(folder, "Logs")).Single();

            Assert.Equal("55 44 35 44 55", Column(session, "NewMNRead.json", "FontSize"));
            Assert.Equal("true true false false true", Column(session, "NewMNRead.json", "IsCorrect"));
            Assert.Equal("1.3 1.2 1.1 1 0.9 0.8 0.7 0.6", Column(session, "NewMNRead_2.json", "Size"));
            Assert.Equal("5:3/1/1 8:5/2/1", Summaries(session));
            Assert.Equal(0.9, DmccAxCptTests.Data(session, "Battery.json")[1]["Data"]["SmallestSizeRead"].AsNumber, 6);
            Assert.Contains(DmccAxCptTests.Data(session, "SessionLog.json"), e => e["Reason"].AsString == "Failed at stage 3");
        }

        /// <summary>
        /// A SOM stage reads its trials from the bundled file while its trial definitions have no
        /// URL, and from the downloaded file once they have one.
        /// </summary>
        [Fact]
        public void SomTrialsAreBundledWithoutAURLAndDownloadedWithOne()
        {
            var stage = (MARTTaskStageInfo)BatteryFile.Parse(@"{""Stages"": [{""Type"": ""MusicAttentionResponseTask""}]}").stages[0];
            Assert.Equal(3, stage.GetTrialsJsonOrLoadDefault()["Trials"].AsJsonArray.Count);

            string file = Path.GetTempFileName();
            File.WriteAllText(file, @"{""Trials"": [{""Id"": ""downloaded""}]}");
            stage.TrialDefinitions.URL = "https://files.example/mart.json";
            stage.TrialDefinitions.ProcessData(file);
            Assert.Equal("downloaded", stage.GetTrialsJsonOrLoadDefault()["Trials"][0]["Id"].AsString);
        }

        /// <summary>
        /// The tracks' bundle, downloaded, is loaded while the task runs and released when it
        /// finishes, or when it is aborted, which calls back at once.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TheTracksBundleIsReleasedOnFinishAndOnAbort(bool abort)
        {
            PlayerLoop.Reset();
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string bundle = Path.GetTempFileName();
            File.Delete(bundle);
            using (ZipArchive zip = ZipFile.Open(bundle, ZipArchiveMode.Create))
            {
                zip.CreateEntry("song3.wav");
            }
            MARTTaskBootstrapper panel = null;
            BatteryManager.BeginBattery("som", BatteryFile.Parse(@"{""Stages"": [{""Type"": ""MusicAttentionResponseTask"", ""Trials"": ""mart3""}]}"),
                Dialog(), stage =>
                {
                    ((SomTaskStageInfo)stage).TracksAssetBundle.ProcessData(bundle);
                    return panel = (MARTTaskBootstrapper)Scenes.Create(typeof(MARTTaskBootstrapper));
                });
            PlayerLoop.RunFor(1f);
            Assert.True(AssetBundleManager.Instance.IsBundleLoaded(bundle));

            bool calledBack = false;
            if (abort)
            {
                panel.AbortTask(() => calledBack = true);
            }
            PlayerLoop.RunFor(abort ? 0.1f : 10f);
            Assert.False(AssetBundleManager.Instance.IsBundleLoaded(bundle));
            Assert.Equal(abort, calledBack);
            Assert.Equal(abort, BatteryManager.IsRunningBattery);
            BatteryManager.AbortBattery(false);
        }

        /// <summary>
        /// The reading panel shows its quit button only when the stage allows quitting; a quit,
        /// once confirmed, aborts the battery.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheQuitButtonFollowsAllowQuitButtonAndAConfirmedQuitAborts(bool allow)
        {
            PlayerLoop.Reset();
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            MonoBehaviour panel = null;
            BatteryManager.BeginBattery("mnread", BatteryFile.Parse($@"{{""Stages"": [{{""Type"": ""NewMNReadTask"", ""AllowQuitButton"": {(allow ? "true" : "false")}}}]}}"),
                Dialog(), stage => panel = Scenes.Create(typeof(NewMNReadTaskBootstrapper)));
            var quit = panel.GetComponentInChildren<EFMat.QuitPanelViewElements>(true);

            Assert.Equal(allow, quit.quitButton.gameObject.activeSelf);
            quit.quitButton.OnPointerClick(new PointerEventData());
            quit.confirmQuitButton.OnPointerClick(new PointerEventData());
            Assert.Equal(allow, !BatteryManager.IsRunningBattery && BatteryManager.WasAborted);
            BatteryManager.AbortBattery(false);
        }
    }
}
