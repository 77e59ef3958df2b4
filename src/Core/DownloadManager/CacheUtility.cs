using System.IO;
using System.Linq;
using UnityEngine;

namespace Core.DownloadManager
{
    /// <summary>
    /// Where downloads are cached: one entry per URL in a folder under the persistent data path,
    /// in a subfolder per battery for the files a battery keeps as its own.
    /// </summary>
    public static class CacheUtility
    {
        private const string CacheFolderName = "DownloadCache";
        private static readonly char[] UnsafeChars = "<>:\"/\\|?*".ToCharArray();

        /// <summary>
        /// The cache entry (file or unpacked folder) of a URL. An empty batteryId gives the shared
        /// entry.
        /// </summary>
        public static string GetCacheFilePath(string batteryId, string url) =>
            Path.Combine(Application.persistentDataPath, CacheFolderName, GetSafeFileName(batteryId), GetSafeFileName(url));

        /// <summary>
        /// The sidecar beside a cache entry that holds what is known of its download.
        /// </summary>
        public static string GetMetadataFilePath(string cacheFilePath) => cacheFilePath + ".metadata.json";

        /// <summary>
        /// The name with each character that a file name can't hold replaced by an underscore.
        /// </summary>
        public static string GetSafeFileName(string name) =>
            new string(name.Select(c => c < ' ' || UnsafeChars.Contains(c) ? '_' : c).ToArray());
    }
}
