using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using BGC.IO.Logging;
using BGC.Parameters;
using BGC.Study;
using Core.DownloadManager;
using Downloadable;
using Stimuli;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace Launch
{
    /// <summary>
    /// The program's start: runs a battery file's stages in order on the player loop, fed by an
    /// optional input script, and exits when the battery ends: 0 when it completed, 1 when it
    /// was aborted, 2 when it could not begin and 3 when it did not end in time. With --open it
    /// opens a scene object that no battery stage starts instead, and runs until its input script
    /// has ended.
    /// </summary>
    public static class Launcher
    {
        private const string Usage = "Usage: Program (<battery.json> | --open <scene object>) [--input <script>] [--out <folder>] [--screen] [--panel <stage type>=<panel>]...";

        /// <summary>
        /// The simulated seconds a battery may run before the start gives up on it.
        /// </summary>
        private const float MaxSeconds = 4 * 60 * 60;

        /// <summary>
        /// The panel that runs each stage type whose name does not pair XStageInfo with
        /// XModePanel or XBootstrapper.
        /// </summary>
        private static readonly Dictionary<string, string> _panelNames = new Dictionary<string, string>
        {
            ["EFMatCancellationTaskStageInfo"] = "EFMatCancellationBootstrapper",
            ["GoNoGoGamifiedTaskStageInfo"] = "GoNoGoGamifiedBootstrapper",
            ["PolyRulesGamifiedTaskStageInfo"] = "PolyRulesGamifiedBootstrapper",
            ["XRPsysMNReadTaskStageInfo"] = "MNReadVRTaskBootstrapper",
            // The reading stage's panel is a part of its bootstrapper's scene.
            ["NewMNReadTaskStageInfo"] = "NewMNReadTaskBootstrapper",
        };

        public static int Main(string[] args)
        {
            string batteryPath = null, inputPath = null, output = "out", open = null;
            bool printScreen = false;
            var panelNames = new Dictionary<string, string>(_panelNames);
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--input": inputPath = args[++i]; break;
                    case "--out": output = args[++i]; break;
                    case "--screen": printScreen = true; break;
                    case "--open": open = args[++i]; break;
                    case "--panel": string[] pair = args[++i].Split('='); panelNames[pair[0]] = pair[1]; break;
                    default: batteryPath = args[i]; break;
                }
            }
            if (batteryPath == null && open == null)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            BatteryFile battery;
            InputScript script;
            try
            {
                battery = open == null ? BatteryFile.Load(batteryPath) : null;
                script = new InputScript(inputPath == null ? new string[0] : File.ReadAllLines(inputPath));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"Cannot begin: {e.Message}");
                return 2;
            }

            Application.persistentDataPath = Path.GetFullPath(output);
            ModulesInitializer.Instance.InitializeModules();
            PartScriptingRegistrar.RegisterPartClasses();
            var screen = new ScreenPrinter();
            SoundLevelDialog soundLevelDialog = SceneObjects.Create<SoundLevelDialog>();
            soundLevelDialog.gameObject.SetActive(false);
            Scenes.Create(typeof(BGC.UI.Dialogs.ModalDialog)).gameObject.SetActive(false);
            script.Advance();
            PlayerLoop.AddFrameCallback(script.Advance);
            if (open != null)
            {
                return Open(open, script, printScreen ? screen : null);
            }

            FetchStageFiles(battery, batteryPath);
            BatteryManager.BeginBattery(Path.GetFileNameWithoutExtension(batteryPath), battery, soundLevelDialog, stageInfo => PanelFor(stageInfo, panelNames));
            while (BatteryManager.IsRunningBattery && !Application.QuitRequested && Time.time < MaxSeconds)
            {
                if (printScreen)
                {
                    screen.Print();
                }
                PlayerLoop.Step();
            }

            Console.WriteLine($"Logs: {JsonLogger.SessionFolder(ProtocolManager.Study.BGCScience.SessionNumber)}");
            if (BatteryManager.IsRunningBattery)
            {
                Console.Error.WriteLine($"The battery did not end within {MaxSeconds} simulated seconds.");
                return 3;
            }
            return BatteryManager.WasAborted ? 1 : 0;
        }

        /// <summary>
        /// Makes the scene object of that type name, as the scene holds it, gives it the focus if
        /// it is a frame of the settings menu, and runs the player loop until the input script has
        /// ended: 0, or 3 when it has not ended in time. Each time its scene is loaded again, the
        /// scene object is made anew.
        /// </summary>
        private static int Open(string name, InputScript script, ScreenPrinter screen)
        {
            Type type = typeof(Launcher).Assembly.GetTypes().Concat(RunnerScene.Assembly.GetTypes()).FirstOrDefault(t => t.Name == name && typeof(MonoBehaviour).IsAssignableFrom(t));
            if (type == null)
            {
                Console.Error.WriteLine($"Cannot begin: no scene object {name} in the build.");
                return 2;
            }
            if (Scenes.Create(type) is SubFrame frame)
            {
                frame.FocusAcquired();
            }
            UnityAction<Scene, LoadSceneMode> buildAgain = (scene, mode) => Scenes.Create(type);
            SceneManager.sceneLoaded += buildAgain;
            do
            {
                screen?.Print();
                PlayerLoop.Step();
            }
            while (!script.Ended && !Application.QuitRequested && Time.time < MaxSeconds);
            SceneManager.sceneLoaded -= buildAgain;
            screen?.Print();
            if (!script.Ended && !Application.QuitRequested)
            {
                Console.Error.WriteLine($"The input script did not end within {MaxSeconds} simulated seconds.");
                return 3;
            }
            return 0;
        }

        /// <summary>
        /// Makes the scene object that runs a stage, with its serialized fields filled, or
        /// reports that no panel in the build runs it. panelNames holds the exceptions to the
        /// pairing by name, with those the run's --panel options set.
        /// </summary>
        private static MonoBehaviour PanelFor(GeneralBatteryStageInfo stageInfo, Dictionary<string, string> panelNames)
        {
            string stageType = stageInfo.GetType().Name;
            string task = stageType.Substring(0, stageType.Length - "StageInfo".Length);
            string[] names = panelNames.TryGetValue(stageType, out string name)
                ? new[] { name }
                : new[] { task + "ModePanel", task + "Bootstrapper" };
            Type panel = typeof(Launcher).Assembly.GetTypes().FirstOrDefault(t => names.Contains(t.Name));
            if (panel == null)
            {
                Debug.LogError($"No panel in the build runs {stageType} stages (looked for {string.Join(" and ", names)}).");
                return null;
            }
            return Scenes.Create(panel);
        }

        /// <summary>
        /// Fetches the files the battery's stages name (such as a stage's task data) into the
        /// download cache and hands each to its stage, as the program does before a battery runs.
        /// Only a URL that names a file on this machine can be fetched; {battery} in a URL stands
        /// for the battery file's folder.
        /// </summary>
        private static void FetchStageFiles(BatteryFile battery, string batteryPath)
        {
            PlatformURLResolver.SetCustomPlaceholder("battery", new Uri(Path.GetDirectoryName(Path.GetFullPath(batteryPath))).AbsoluteUri);
            var files = battery.stages.SelectMany(stage => stage.GetAll<IDownloadable>()).ToList();
            DownloadManager.Instance.Download(files, new StageFileDownloads()).Wait();
        }

        /// <summary>
        /// Fetches every stage file afresh, whatever its size, and reports each that fails.
        /// </summary>
        private class StageFileDownloads : IDownloadManagerConfig
        {
            public bool CheckForUpdates { get; set; } = true;
            public void OnComplete() { }
            public void OnError(DownloadManager.DownloadError error, IDownloadable file) => Debug.LogError($"Cannot fetch {file.DownloadURL}: {error}");
            public Task<bool> ConfirmDownloadSize(long totalSize) => Task.FromResult(true);
            public Task<bool> UnstableInternetRetry() => Task.FromResult(false);
            public void ReportProgress(IDownloadable current, long progress, long size, long totalProgress, long totalSize) { }
        }
    }
}
