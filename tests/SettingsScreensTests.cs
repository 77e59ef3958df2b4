using System;
using System.IO;
using System.Linq;
using BGC.Audio;
using BGC.Audio.Audiometry;
using BGC.UI.Dialogs;
using Launch;
using Stimuli;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The settings menu's Pod calibration and sound verification screens as the start opens
    /// them, and JsonLoader's dialog.
    /// </summary>
    [Collection("PlayerLoop")]
    public class SettingsScreensTests
    {
        [Serializable]
        public class Settings
        {
            public string name;
            public int count;
        }

        private static string Open(string scene, string input) =>
            KeyboardTests.Console(() => Assert.Equal(0, Launcher.Main(new[] { "--open", scene, "--input", DmccAxCptTests.Example(input), "--out", Path.GetTempPath(), "--screen" })));

        private static void Click(string path) => GameObject.Find(path.Split('/')[0]).transform.Find(path.Split('/')[1]).GetComponent<Button>().OnPointerClick(new PointerEventData());

        private static string Text(string path) => GameObject.Find(path.Split('/')[0]).transform.Find(path.Split('/')[1]).GetComponentInChildren<Text>(true).text;

        /// <summary>
        /// Calibrate, Continue: no Pod answers, and the run ends at the error; Finish returns to
        /// Ready. The mic calibration's Cancel: the dialog's Cancel carries on, its OK ends the run
        /// as cancelled.
        /// </summary>
        [Fact]
        public void TheCalibrationFindsNoPodAndIsCancelledOnlyOnceConfirmed()
        {
            PlayerLoop.Reset();
            string screen = Open("PodCalibrationPanel", "pod-calibration.txt");

            string[] shown = screen.Split('\n').Where(l => l.Contains("instructionsText")).Select(l => l.Split(": ", 2)[1]).ToArray();
            string[] instructions = shown.Where((l, i) => i == 0 || shown[i - 1] != l).ToArray();
            Assert.Equal(new[] { "\"Press a button to initiate calibration\"", "\"Connect Pod\"", "\"Calibration Error: No Pod found: no port answered\"",
                "\"Press a button to initiate calibration\"", "\"Connect Pod\"", "\"Calibration cancelled.\"" }, instructions);
            Assert.Equal(2, screen.Split("titleText: \"Cancel Calibration?\"").Length - 1);
        }

        /// <summary>
        /// On the default profile, the narrowband noise chosen in place of the 1 kHz tone plays
        /// on both ears at 2 kHz and at the 60 dB chosen until stopped.
        /// </summary>
        [Fact]
        public void TheVerificationPlaysThenStopsTheChosenSound()
        {
            PlayerLoop.Reset();
            string screen = Open("SoundVerificationPanel", "sound-verification.txt");

            Assert.Contains("calibrationSourceText: \"Default Profile\"", screen);
            Assert.Contains("levelSlider: [slider 60]\n  stimTypeDropdown: [dropdown \"Narrowband\"]\n  stimFrequencyDropdown: [dropdown \"2 kHz\"]", screen);
            Assert.Contains("clipPlayer: [playing 30 s, 2 channels]", screen);
            Assert.Contains("label: \"Stop\"", screen);
            Assert.Equal("Play", Text("SoundVerificationPanel/playButton"));
            AudioSource source = GameObject.Find("clipPlayer").GetComponent<AudioSource>();
            Assert.False(source.isPlaying);
            var samples = new float[2 * 44100];
            source.clip.GetData(samples, 0);
            float[] left = samples.Where((s, i) => i % 2 == 0).ToArray();
            Assert.Equal(left, samples.Where((s, i) => i % 2 == 1));
            Assert.InRange(left.Skip(1).Where((s, i) => Math.Sign(s) != Math.Sign(left[i])).Count(), 3600, 5400);
            Assert.Equal(-20, 20 * Math.Log10(Math.Sqrt(left.Average(s => s * s)) / Normalization.StandardRMS), 0);
        }

        /// <summary>
        /// The source the verification screen shows, its limits and its buttons: the default
        /// profile; a calibration's unsaved results, which Save makes the active profile; and the
        /// active profile, with which the screen looks for the Pod, and which Reset deletes once
        /// the dialog is confirmed.
        /// </summary>
        [Fact]
        public void TheVerificationShowsEachSourceAndSavesAndClearsIt()
        {
            PlayerLoop.Reset();
            Scenes.Create(typeof(ModalDialog)).gameObject.SetActive(false);
            var panel = (SubFrame)Scenes.Create(typeof(SoundVerificationPanel));
            string Shown() => string.Join(" ", new[] { "calibrationSourceTextRow", "recommendedLimitTextRow", "saveCalibrationButton", "clearCalibrationButton" }
                .Select(n => panel.transform.Find(n)).SelectMany(t => t.GetComponentsInChildren<Text>())
                .Select(t => t.text + (t.GetComponentInParent<Button>() is Button b ? (b.interactable ? "+" : "-") : "")));
            panel.FocusAcquired();
            Assert.Equal("Default Profile 119.13 dB 119.13 dB Save- Reset-", Shown());

            AudiometricCalibration.InitiateCalibration(RETSPLManager.GetRETSPL("DD450"), FilterBehavior.ActiveWhenCalibrated);
            AudiometricCalibration.PushCalibrationValue(80, AudiometricCalibration.CalibrationSet.Tone, 1000, AudioChannel.Left, 30);
            AudiometricCalibration.PushCalibrationValue(80, AudiometricCalibration.CalibrationSet.Tone, 2000, AudioChannel.Left, 26);
            AudiometricCalibration.PushCalibrationValue(80, AudiometricCalibration.CalibrationSet.Tone, 1000, AudioChannel.Right, 32.5);
            AudiometricCalibration.PushCalibrationValue(80, AudiometricCalibration.CalibrationSet.Broadband, 2000, AudioChannel.Left, 20);
            AudiometricCalibration.FinalizeCalibrationResults();
            panel.FocusAcquired();
            Assert.Equal("Calibration Results 100 dB 106 dB Save+ Clear+", Shown());
            Assert.Equal(Color.green, panel.transform.Find("saveCalibrationButton").GetComponent<Image>().color);
            Assert.True(double.IsNaN(AudiometricCalibration.EstimateAttenuation(AudiometricCalibration.Source.Active, AudiometricCalibration.CalibrationSet.Tone, 1000, 70, AudioChannel.Left)));

            // Saved, the profile gives the attenuations: half an octave between two measured
            // tones, half-way between their levels at no attenuation; past them, the nearest's.
            Click("SoundVerificationPanel/saveCalibrationButton");
            Assert.Equal("Active Profile 100 dB 106 dB Save- Reset+", Shown());
            Assert.Equal(38, AudiometricCalibration.EstimateAttenuation(AudiometricCalibration.Source.Active, AudiometricCalibration.CalibrationSet.Tone, 1000 * Math.Sqrt(2), 70, AudioChannel.Left), 6);
            Assert.Equal(42.5, AudiometricCalibration.EstimateAttenuation(AudiometricCalibration.Source.Active, AudiometricCalibration.CalibrationSet.Tone, 250, 70, AudioChannel.Right), 6);

            // With a profile the screen looks for the Pod; none answers, and it says so.
            panel.FocusAcquired();
            Assert.Equal("Pod Error: No Pod found: no port answered", Text("ModalDialog/titleText") + ": " + Text("ModalDialog/messageText"));
            Click("ModalDialog/okButton");
            Assert.Equal("Active Profile 100 dB 106 dB Save- Reset+", Shown());

            Click("SoundVerificationPanel/clearCalibrationButton");
            Click("ModalDialog/cancelButton");
            Assert.Equal("Active Profile 100 dB 106 dB Save- Reset+", Shown());
            Click("SoundVerificationPanel/clearCalibrationButton");
            Click("ModalDialog/okButton");
            Assert.Equal("Default Profile 119.13 dB 119.13 dB Save- Reset-", Shown());
        }

        [Fact]
        public void JsonLoaderReadsValidJson()
        {
            PlayerLoop.Reset();
            Scenes.Create(typeof(ModalDialog)).gameObject.SetActive(false);

            Settings settings = JsonLoader.LoadJson<Settings>(@"{""name"": ""a"", ""count"": 3}");

            Assert.Equal(("a", 3), (settings.name, settings.count));
            Assert.Null(GameObject.Find("ModalDialog"));
        }

        /// <summary>
        /// Empty JSON, JSON with none of T's fields and JSON that can't be read give a new T and
        /// a dialog, whose OK quits the scene's task panel, ending the battery.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData(@"{""other"": 1}")]
        [InlineData(@"{""name"": ")]
        public void JsonLoaderShowsADialogWhoseOkQuitsTheTask(string json)
        {
            PlayerLoop.Reset();
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Scenes.Create(typeof(ModalDialog)).gameObject.SetActive(false);
            BatteryManager.BeginBattery("json", BatteryFile.Parse(@"{""Stages"": [{""Type"": ""MotTask""}]}"), null,
                stageInfo => SceneObjects.Create<BatteryTests.StagePanel>());
            SceneObjects.Create<TaskModePanel>();

            Settings settings = JsonLoader.LoadJson<Settings>(json);

            Assert.Equal((null, 0), (settings.name, settings.count));
            Assert.Equal("JSON Error", GameObject.Find("ModalDialog").transform.Find("titleText").GetComponent<Text>().text);
            Assert.True(BatteryManager.IsRunningBattery);
            Click("ModalDialog/okButton");
            Assert.True(BatteryManager.WasAborted);
        }
    }
}
