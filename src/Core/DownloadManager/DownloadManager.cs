using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Downloadable;
using LightJson;
using UnityEngine;

namespace Core.DownloadManager
{
    /// <summary>
    /// Fills the download cache and hands each cached entry to its downloadable. There is no
    /// network here: only a URL that names a local file can be fetched, any other fails with
    /// NoConnection.
    /// </summary>
    public class DownloadManager
    {
        public enum DownloadError
        {
            NoConnection,
            NotFound,
            ProcessingFailed
        }

        private static DownloadManager _instance;
        public static DownloadManager Instance => _instance ??= new DownloadManager();

        /// <summary>
        /// Processes the shared cache entry of each downloadable that has one.
        /// </summary>
        public void ProcessCachedDownloads(List<IDownloadable> downloadables)
        {
            foreach (var (downloadable, filePath) in WithCacheFilePaths(downloadables).Where(item => IsCached(item.filePath)))
            {
                if (downloadable is IProcessableDownload processable && processable.ProcessData(filePath) is { Success: false } result)
                {
                    Debug.LogError(result.ErrorMessage);
                }
            }
        }

        /// <summary>
        /// Fetches into the shared cache each downloadable not cached yet (or every one when the
        /// config checks for updates), once the config confirms the total size, and processes it.
        /// A zip archive is unpacked into a folder. Each failure goes to config.OnError.
        /// </summary>
        public async System.Threading.Tasks.Task Download(List<IDownloadable> downloadables, IDownloadManagerConfig config)
        {
            var toFetch = new List<(IDownloadable downloadable, FileInfo source, string filePath)>();
            foreach (var (downloadable, filePath) in WithCacheFilePaths(downloadables))
            {
                if (!config.CheckForUpdates && IsCached(filePath))
                {
                    Process(downloadable, filePath, config);
                }
                else if (!Uri.TryCreate(downloadable.DownloadURL, UriKind.Absolute, out var uri) || !uri.IsFile)
                {
                    config.OnError(DownloadError.NoConnection, downloadable);
                }
                else if (!File.Exists(uri.LocalPath))
                {
                    config.OnError(DownloadError.NotFound, downloadable);
                }
                else
                {
                    toFetch.Add((downloadable, new FileInfo(uri.LocalPath), filePath));
                }
            }

            long totalSize = toFetch.Sum(item => item.source.Length);
            if (toFetch.Count > 0 && !await config.ConfirmDownloadSize(totalSize))
            {
                return;
            }

            long totalProgress = 0;
            foreach (var (downloadable, source, filePath) in toFetch)
            {
                Fetch(source, filePath);
                File.WriteAllText(CacheUtility.GetMetadataFilePath(filePath), new JsonObject
                {
                    { "URL", downloadable.DownloadURL },
                    { "Size", source.Length },
                    { "LastModified", source.LastWriteTimeUtc.ToString("o") }
                }.ToString());
                totalProgress += source.Length;
                config.ReportProgress(downloadable, source.Length, source.Length, totalProgress, totalSize);
                Process(downloadable, filePath, config);
            }
            config.OnComplete();
        }

        /// <summary>
        /// Each downloadable that has a URL, with its shared cache entry.
        /// </summary>
        private static IEnumerable<(IDownloadable downloadable, string filePath)> WithCacheFilePaths(List<IDownloadable> downloadables) =>
            downloadables.Where(d => !string.IsNullOrEmpty(d.DownloadURL))
                .Select(d => (d, CacheUtility.GetCacheFilePath(string.Empty, d.DownloadURL)));

        private static bool IsCached(string filePath) => File.Exists(filePath) || Directory.Exists(filePath);

        private static void Fetch(FileInfo source, string filePath)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            if (Directory.Exists(filePath))
            {
                Directory.Delete(filePath, true);
            }
            File.Delete(filePath);
            if (source.Extension.Equals(".zip", StringComparison.OrdinalIgnoreCase))
            {
                ZipFile.ExtractToDirectory(source.FullName, filePath);
            }
            else
            {
                source.CopyTo(filePath);
            }
        }

        private static void Process(IDownloadable downloadable, string filePath, IDownloadManagerConfig config)
        {
            if (downloadable is IProcessableDownload processable && !processable.ProcessData(filePath).Success)
            {
                config.OnError(DownloadError.ProcessingFailed, downloadable);
            }
        }
    }
}
