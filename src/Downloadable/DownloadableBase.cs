/*
 * Holds the state every downloadable shares: a URL resolved through platform placeholders, the
 * local path that ProcessData sets, and the original cache path used to find sidecar files. A
 * download step or Deserialize calls ProcessData once a file exists. Subclasses override it and
 * may move DownloadPath, while the cached path stays put. Serialize adds metadata and a version
 * read from files beside that path, and Deserialize can upgrade old data and reattach an existing
 * cache while a battery runs.
 */
using System.IO;
using System.Reflection;
using BGC.Parameters;
using Core.DownloadManager;
using LightJson;
using UnityEngine;

namespace Downloadable
{
    // Base class that implements common download functionality
    [StringFieldDisplay("URL", "URL", "")]
    [StringFieldDisplay("DisplayName", "Display Name", "")]
    public abstract class DownloadableBase : CommonPropertyGroup, IDownloadable, IPropertyGroup, IProcessableDownload
    {
        [DisplayInputField("URL")] public string URL { get; set; }
        [DisplayInputField("DisplayName")] public string DisplayName { get; set; }
        public string DownloadPath { get; protected set; }
        public string DownloadURL => PlatformURLResolver.ResolveURL(URL);
        /// <summary>
        /// Keeps the path given to ProcessData even after a subclass redirects DownloadPath to a
        /// nested file, so sidecar and version files are looked up beside the original cache entry.
        /// </summary>
        private string _cacheFilePath;

        public virtual ProcessResult ProcessData(string filePath)
        {
            DownloadPath = filePath;
            _cacheFilePath = filePath;
            return new ProcessResult(true);
        }

        public override JsonObject Serialize()
        {
            var result = base.Serialize();
            // DownloadInfo is written only for non-config saves of an item that has been
            // processed; a config save or an undownloaded item keeps just the plain property data.
            if (!BGC.Parameters.SerializationContext.IsConfigSave && !string.IsNullOrEmpty(DownloadPath))
            {
                result.Add("DownloadInfo", new JsonObject()
                {
                    { "Metadata", ReadSidecarMetadata() },
                    { "Version", GetVersion() }
                });
            }
            return result;
        }
        
        private JsonValue ReadSidecarMetadata()
        {
            try
            {
                if (string.IsNullOrEmpty(_cacheFilePath)) return JsonValue.Null;
                var metadataPath = CacheUtility.GetMetadataFilePath(_cacheFilePath);
                if (!File.Exists(metadataPath)) return JsonValue.Null;
                var json = System.IO.File.ReadAllText(metadataPath);
                // Text that is not valid JSON is kept as a plain string rather than dropped.
                try { return JsonValue.Parse(json); } catch { return json; }
            }
            catch { return JsonValue.Null; }
        }

        protected virtual JsonValue GetVersion()
        {
            return ReadVersionCompanion();
        }

        protected JsonValue ReadVersionCompanion()
        {
            try
            {
                if (string.IsNullOrEmpty(_cacheFilePath)) return JsonValue.Null;
                var folder = Path.GetDirectoryName(_cacheFilePath);
                // The companion name comes from the resolved URL, so the same template can map to
                // different files on different platforms.
                var versionFileName = CacheUtility.GetSafeFileName(DownloadURL + ".version.json");
                var versionPath = Path.Combine(folder, versionFileName);
                if (!File.Exists(versionPath)) return JsonValue.Null;
                var json = System.IO.File.ReadAllText(versionPath);
                try { return JsonValue.Parse(json); } catch { return json; }
            }
            catch { return JsonValue.Null; }
        }

        public override void Deserialize(JsonObject data)
        {
            //Step 1: Upgrade from old specific-typed downloadable properties to the new generic downloadable properties.
            if (data.ContainsKey("UpgradeFromValue"))
            {
                var upgradeFromValue = data["UpgradeFromValue"];
                if (!upgradeFromValue.IsString)
                {
                    Debug.LogError($"Failed to deserialize {this.GetType().Name}: UpgradeFromValue is not a string.");
                }
                else
                {
                    // The upgraded record takes this class's serialization string as its Type, the
                    // old value as URL and that value's file name without extension as
                    // DisplayName, so a value ending in images/cat.png gives DisplayName cat.
                    var newDownloadableBaseChoiceTitle = this.GetType().GetCustomAttribute<PropertyChoiceTitleAttribute>().serializationString;
                    data["Type"] = newDownloadableBaseChoiceTitle;
                    data["URL"] = upgradeFromValue;
                    data["DisplayName"] = Path.GetFileNameWithoutExtension((string)data["UpgradeFromValue"]);
                    data.Remove("UpgradeFromValue");
                }
            }
            
            //Step 2: Do the normal deserialization.
            base.Deserialize(data);

            //Step 3: Check if we can load data using the batteryid
            if (BatteryManager.IsRunningBattery)
            {
                // The per-battery cache path is tried first, then the one keyed by an empty id;
                // the first file or folder that exists goes to the overridable ProcessData so
                // subclass checks run.
                var url = DownloadURL;
                var currentBatteryId = BatteryManager.LocalId;
                
                //Try the original data cache file.
                var filePath = CacheUtility.GetCacheFilePath(currentBatteryId, url);
                if (File.Exists(filePath) || Directory.Exists(filePath))
                {
                    ProcessData(filePath);
                    return;
                }
                
                //Try the unserialized data cache file.
                filePath = CacheUtility.GetCacheFilePath(string.Empty, url);
                if (File.Exists(filePath) || Directory.Exists(filePath))
                {
                    ProcessData(filePath);
                    return;
                }

                Debug.LogError($"A Downloadable clone was detected, but could not find the cached data. LocalId: {currentBatteryId}, URL: {url}");
            }
        }
    }
}
