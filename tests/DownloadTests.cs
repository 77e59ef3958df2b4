/*
 * Downloads JSON files through the download manager and then reads one of them as a stage's trial
 * file during a battery. A recording config logs each callback of the manager in the order they
 * arrive. The test deletes the source file after the download, then begins a battery and
 * deserializes a stage that points at the same URL, so the stage's trials can come only from the
 * copy the download left under the persistent data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Core.DownloadManager;
using Downloadable;
using LightJson;
using Stimuli;
using UnityEngine;
using Xunit;

namespace Tests
{
    [Collection("PlayerLoop")]
    public class DownloadTests
    {
        /// <summary>
        /// Records each callback as one line in arrival order. It approves any size it is asked to
        /// confirm and declines every retry offer, so a failed file is reported and not retried.
        /// </summary>
        private class Config : IDownloadManagerConfig
        {
            public readonly List<string> events = new List<string>();
            public bool CheckForUpdates { get; set; }
            public void OnComplete() => events.Add("complete");
            public void OnError(DownloadManager.DownloadError error, IDownloadable downloadable) => events.Add($"{error} {downloadable.DisplayName}");
            public Task<bool> ConfirmDownloadSize(long totalSize)
            {
                events.Add($"confirm {totalSize}");
                return Task.FromResult(true);
            }
            public Task<bool> UnstableInternetRetry() => Task.FromResult(false);
            public void ReportProgress(IDownloadable current, long progress, long size, long totalProgress, long totalSize) =>
                events.Add($"{current.DisplayName} {totalProgress}/{totalSize}");
        }

        [Fact]
        public void ALocalFileIsCachedForAStageReadDuringABatteryAndARemoteOneFailsWithNoConnection()
        {
            PlayerLoop.Reset();
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // Points the persistent data folder at a fresh temporary folder, so no copy left by
            // another test can be found.
            Application.persistentDataPath = folder;
            string source = Path.Combine(folder, "back2.json");
            File.WriteAllText(source, @"{""Version"": 3, ""Trials"": [1, 2]}");
            long size = new FileInfo(source).Length;
            // A file URI reaches the local file without a network, while the https address fails
            // with NoConnection.
            string url = new Uri(source).AbsoluteUri;

            var config = new Config();
            DownloadManager.Instance.Download(new List<IDownloadable>
            {
                new DownloadableJsonFile { URL = "https://files.example/back2.json", DisplayName = "remote" },
                new DownloadableJsonFile { URL = url, DisplayName = "local" }
            }, config).Wait();
            // The confirmation and progress lines carry only the local file's size, so the failed
            // remote file adds nothing to the total.
            Assert.Equal(new[] { "NoConnection remote", $"confirm {size}", $"local {size}/{size}", "complete" }, config.events);
            File.Delete(source);

            // The volume is below full while the battery that requires maximum volume begins, and
            // is raised to full before the loop runs.
            NativeMethods.Volume = 0.5f;
            BatteryManager.BeginBattery("downloads", BatteryFile.Parse(@"{""Stages"": [], ""Configurations"": [
                {""Type"": ""SoundOptions"", ""RequireMaxVolume"": true}]}"),
                SceneObjects.Create<SoundLevelDialog>(), stageInfo => null);
            var stage = new NewBack2TaskStageInfo();
            stage.Deserialize(JsonValue.Parse(@"{""TrialJsonFile"": {""URL"": """ + url + @"""}}").AsJsonObject);
            NativeMethods.Volume = 1f;
            PlayerLoop.RunFor(0.3f);

            // Two trials from the deleted file show it was read from its downloaded copy.
            Assert.Equal(2, stage.TrialJsonFile.ProcessedData["Trials"].AsJsonArray.Count);
            JsonValue downloadInfo = stage.Serialize()["TrialJsonFile"]["DownloadInfo"];
            // The serialized stage keeps the file's version and its URL in its download info.
            Assert.Equal((3, url), (downloadInfo["Version"].AsInteger, downloadInfo["Metadata"]["URL"].AsString));
        }
    }
}
