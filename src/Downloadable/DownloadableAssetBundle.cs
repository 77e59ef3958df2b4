using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using BGC.Parameters;
using Core.AssetManagement;
using Core.DownloadManager;
using LightJson;
using UnityEngine;

namespace Downloadable
{
    /// <summary>
    /// This class does not derive from DownloadableBase. It builds its address from BundleName and
    /// the bundled version table instead of a URL field.
    /// </summary>
    [PropertyChoiceTitle("Downloadable Asset Bundle", "DownloadableAssetBundle")]
    [PropertyChoiceInfo("Downloadable Asset Bundle")]
    [StringFieldDisplay("BundleName", "Bundle Name", "")]
    [StringFieldDisplay("DisplayName", "Display Name", "")]
    public class DownloadableAssetBundle : CommonPropertyGroup, IDownloadable, IPropertyGroup, IProcessableDownload
    {
        [DisplayInputField("BundleName")] public string BundleName { get; set; }
        [DisplayInputField("DisplayName")] public string DisplayName { get; set; }
    
        /// <summary>
        /// Returns empty when BundleName is blank. The doubled braces survive string.Format as a
        /// literal {buildtarget}, which is resolved next. Example: BundleName "Sounds" at version 3
        /// on Windows gives ".../AssetBundles/Sounds/3/StandaloneWindows64/Sounds".
        /// </summary>
        public string DownloadURL         
        { 
            get 
            {
                if(string.IsNullOrWhiteSpace(BundleName))
                    return string.Empty;

                var templateURL = "https://gamefiles.example/PART/AssetBundles/{0}/{1}/{{buildtarget}}/{2}";
                var finalURL = string.Format(templateURL, BundleName, GetAssetBundleVersion(BundleName), BundleName);
                var resolvedURL = PlatformURLResolver.ResolveURL(finalURL);
                return resolvedURL;
            } 
        }
    
        // Track if reference count has been incremented by this instance
        private bool _hasIncrementedReference = false;
        /// <summary>
        /// A per-instance copy of the version table, loaded lazily on the first lookup.
        /// </summary>
        private Dictionary<string, int> _assetBundleVersions;
        private string _cacheFilePath;
        /// <summary>
        /// The version looked up when the download was processed. It stays null when that lookup
        /// threw.
        /// </summary>
        private int? _capturedVersion;

        public string DownloadPath { get; protected set; }
        /// <summary>
        /// Bundles are keyed by DownloadPath in AssetBundleManager, so instances with the same path
        /// share one loaded bundle.
        /// </summary>
        public AssetBundle Bundle => AssetBundleManager.Instance.GetLoadedBundle(DownloadPath);
        public bool IsLoaded => !string.IsNullOrWhiteSpace(DownloadPath) && AssetBundleManager.Instance.IsBundleLoaded(DownloadPath);

        /// <summary>
        /// The version is captured before the path is checked, so it is recorded even when
        /// processing fails. When the path is a folder, its single file becomes DownloadPath, but
        /// _cacheFilePath keeps the folder for the sidecar lookup.
        /// </summary>
        public ProcessResult ProcessData(string filePath)
        {
            DownloadPath = filePath;
            _cacheFilePath = filePath;
            CaptureDownloadedVersion();
            
            if(File.Exists(filePath) == false)
            {
                //Download may have placed file in a nested folder. So try to grab the first file of what we downloaded as the processed data.
                if (Directory.Exists(filePath))
                {
                    var files = Directory.GetFiles(filePath, "*", SearchOption.AllDirectories);
                    if (files.Length == 1)
                    {
                        DownloadPath = files[0];
                        return new ProcessResult(true);
                    }
                    else
                    {
                        var errorMessage = $"Failed to process AssetBundle for {BundleName}: Directory contains {files.Length} files.";
                        return new ProcessResult(false, errorMessage);
                    }   
                }
                else
                {
                    var errorMessage = "Failed to process AssetBundle for " + BundleName + ": File not found at " + filePath + ".";
                    return new ProcessResult(false, errorMessage);
                }
            }
            return new ProcessResult(true);
        }

        public override JsonObject Serialize()
        {
            var result = base.Serialize();
            // DownloadInfo is written only in non-config saves and only after a download has been
            // processed.
            if (!BGC.Parameters.SerializationContext.IsConfigSave && !string.IsNullOrEmpty(DownloadPath))
            {
                result.Add("DownloadInfo", new JsonObject()
                {
                    {"Metadata", ReadSidecarMetadata()},
                    {"Version", GetCapturedVersion()}
                });
            }
            return result;
        }

        private void CaptureDownloadedVersion()
        {
            try
            {
                // GetAssetBundleVersion throws when BundleName is null. The exception is caught
                // here so processing goes on with no captured version.
                _capturedVersion = GetAssetBundleVersion(BundleName);
            }
            catch (Exception e)
            {
                Debug.LogWarning($"Failed to capture AssetBundle version for '{BundleName}': {e.Message}");
            }
        }

        private JsonValue GetCapturedVersion()
        {
            if (!_capturedVersion.HasValue) return JsonValue.Null;
            return _capturedVersion.Value;
        }

        /// <summary>
        /// The sidecar path comes from CacheUtility. Its content is returned as parsed JSON, or as
        /// raw text if it does not parse. A missing path or file, or any error, gives null.
        /// </summary>
        private JsonValue ReadSidecarMetadata()
        {
            try
            {
                if (string.IsNullOrEmpty(_cacheFilePath)) return JsonValue.Null;
                var metadataPath = CacheUtility.GetMetadataFilePath(_cacheFilePath);
                if (!File.Exists(metadataPath)) return JsonValue.Null;
                var json = File.ReadAllText(metadataPath);
                try { return JsonValue.Parse(json); } catch { return json; }
            }
            catch { return JsonValue.Null; }
        }
        
        /// <summary>
        /// Loads the bundle synchronously. Supports reference counting - safe to call multiple times.
        /// Must call ReleaseBundle() when done to maintain proper reference counting.
        /// </summary>
        public bool LoadBundle()
        {
            // When the bundle is already loaded, one reference is still counted for this instance.
            if (IsLoaded)
            {
                if (!_hasIncrementedReference)
                {
                    AssetBundleManager.Instance.LoadBundle(DownloadPath);
                    _hasIncrementedReference = true;
                }
                return true;
            }

            if (string.IsNullOrWhiteSpace(DownloadPath))
            {
                Debug.LogError($"Cannot load AssetBundle: {BundleName} has not been downloaded or processed.");
                return false;
            }

            // A non-null result means the manager counted a reference for this instance. The flag
            // makes sure ReleaseBundle gives back exactly one.
            if (AssetBundleManager.Instance.LoadBundle(DownloadPath) != null)
            {
                _hasIncrementedReference = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads the bundle asynchronously. Supports reference counting - safe to call multiple times.
        /// Must call ReleaseBundle() when done to maintain proper reference counting.
        /// </summary>
        public async System.Threading.Tasks.Task<bool> LoadBundleAsync()
        {
            // The bundle may have been loaded by another instance. The flag limits this instance
            // to a single reference.
            if (IsLoaded)
            {
                // If already loaded, increment reference count
                if (!_hasIncrementedReference)
                {
                    AssetBundleManager.Instance.LoadBundle(DownloadPath);
                    _hasIncrementedReference = true;
                }
                return true;
            }

            if (string.IsNullOrWhiteSpace(DownloadPath))
            {
                Debug.LogError($"Cannot load AssetBundle: {BundleName} has not been downloaded or processed.");
                return false;
            }

            var bundle = await AssetBundleManager.Instance.LoadBundleAsync(DownloadPath);
            if (bundle != null)
            {
                _hasIncrementedReference = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loads the bundle via coroutine. Supports reference counting - safe to call multiple times.
        /// Must call ReleaseBundle() when done to maintain proper reference counting.
        /// </summary>
        public IEnumerator LoadBundleCoroutine(System.Action<bool> onComplete = null)
        {
            if (IsLoaded)
            {
                if (!_hasIncrementedReference)
                {
                    AssetBundleManager.Instance.LoadBundle(DownloadPath);
                    _hasIncrementedReference = true;
                }
                onComplete?.Invoke(true);
                yield break;
            }

            if (string.IsNullOrWhiteSpace(DownloadPath))
            {
                Debug.LogError($"Cannot load AssetBundle: {BundleName} has not been downloaded or processed.");
                onComplete?.Invoke(false);
                yield break;
            }

            // The flag is set before onComplete runs, and only when the bundle loaded.
            yield return AssetBundleManager.Instance.LoadBundleCoroutine(DownloadPath, (bundle) =>
            {
                if (bundle != null)
                {
                    _hasIncrementedReference = true;
                }
                onComplete?.Invoke(bundle != null);
            });
        }

        /// <summary>
        /// Loads an asset from the bundle. Bundle will be loaded if not already.
        /// </summary>
        public T LoadAsset<T>(string assetName) where T : UnityEngine.Object
        {
            if (!EnsureBundleLoaded())
                return null;

            try
            {
                Debug.Log(BundleName);
                Debug.Log(GetAssetBundleVersion(BundleName));
                return Bundle.LoadAsset<T>(assetName);
            }
            catch (Exception e)
            {
                Debug.LogError($"Failed to load asset '{assetName}' from bundle: {e.Message}");
                return null;
            }
        }

        /// <summary>
        /// Asynchronously loads an asset from the bundle. Bundle will be loaded if not already.
        /// </summary>
        public async System.Threading.Tasks.Task<T> LoadAssetAsync<T>(string assetName) where T : UnityEngine.Object
        {
            if (!IsLoaded || !_hasIncrementedReference)
            {
                // Ensure bundle is loaded first
                var loaded = await LoadBundleAsync();
                if (!loaded)
                {
                    Debug.LogError($"Failed to load bundle before loading asset '{assetName}'");
                    return null;
                }
            }

            return await AssetBundleManager.Instance.LoadAssetAsync<T>(DownloadPath, assetName);
        }

        /// <summary>
        /// Loads an asset via coroutine. Bundle will be loaded if not already.
        /// </summary>
        public IEnumerator LoadAssetCoroutine<T>(string assetName, System.Action<T> onComplete) where T : UnityEngine.Object
        {
            if (!IsLoaded || !_hasIncrementedReference)
            {
                // A failure is reported through onComplete here. The IsLoaded check after the
                // yield then stops the method, so onComplete is not called a second time.
                yield return LoadBundleCoroutine((success) =>
                {
                    if (!success)
                    {
                        Debug.LogError($"Failed to load bundle before loading asset '{assetName}'");
                        onComplete?.Invoke(null);
                    }
                });

                if (!IsLoaded)
                    yield break;
            }

            yield return AssetBundleManager.Instance.LoadAssetCoroutine<T>(DownloadPath, assetName, onComplete);
        }

        /// <summary>
        /// Loads all assets of a specific type from the bundle. Bundle will be loaded if not already.
        /// </summary>
        public T[] LoadAllAssets<T>() where T : UnityEngine.Object
        {
            if (!EnsureBundleLoaded())
                return new T[0];

            try
            {
                return Bundle.LoadAllAssets<T>();
            }
            catch (Exception e)
            {
                Debug.LogError($"Failed to load all assets from bundle: {e.Message}");
                return new T[0];
            }
        }

        /// <summary>
        /// Gets all asset names in the bundle. Bundle will be loaded if not already.
        /// </summary>
        public string[] GetAllAssetNames()
        {
            if (!EnsureBundleLoaded())
                return new string[0];

            return Bundle.GetAllAssetNames();
        }

        /// <summary>
        /// Checks if an asset exists in the bundle. Bundle will be loaded if not already.
        /// </summary>
        public bool ContainsAsset(string assetName)
        {
            if (!EnsureBundleLoaded())
                return false;

            return Bundle.Contains(assetName);
        }

        /// <summary>
        /// Releases the AssetBundle reference and decrements the reference count.
        /// The bundle will only be unloaded when all references are released.
        /// </summary>
        /// <param name="unloadAllLoadedObjects">If true, unloads all loaded objects from the bundle</param>
        public void ReleaseBundle(bool unloadAllLoadedObjects = false)
        {
            // Only the reference this instance took is given back. Calls after the first do
            // nothing until the bundle is loaded again.
            if (_hasIncrementedReference && !string.IsNullOrWhiteSpace(DownloadPath))
            {
                AssetBundleManager.Instance.UnloadBundle(DownloadPath, unloadAllLoadedObjects);
                _hasIncrementedReference = false;
            }
        }

        /// <summary>
        /// Ensures the bundle is loaded and reference count is incremented.
        /// </summary>
        private bool EnsureBundleLoaded() => LoadBundle();

        /// <summary>
        /// Cleans up reference count when object is destroyed.
        /// </summary>
        ~DownloadableAssetBundle()
        {
            // Gives back this instance's reference if the owner never called ReleaseBundle.
            ReleaseBundle();
        }
        
        /// <summary>
        /// The table is created empty before the file is read, so a missing file is not retried and
        /// every lookup then falls back to version 1. The file is an array of objects with "name"
        /// and "version". Names are trimmed and lowercased. On duplicates the first entry wins, and
        /// bad entries are logged and skipped.
        /// </summary>
        private void LoadAssetBundleVersions()
        {
            if (_assetBundleVersions != null)
                return;
            
            _assetBundleVersions = new ();
            var textAsset = Resources.Load<TextAsset>("AssetBundleVersions");
            if (textAsset == null)
            {
                Debug.LogError("No AssetBundleVersions json file found!");
                return;
            }

            var json = JsonValue.Parse(textAsset.text);
            foreach (var item in (JsonArray)json)
            {
                var jsonObject = (JsonObject)item;
                try
                {
                    var bundleName = jsonObject["name"].AsString.Trim().ToLowerInvariant();
                    var version = (int)jsonObject["version"];
                    
                    if (!_assetBundleVersions.ContainsKey(bundleName))
                    {
                        _assetBundleVersions[bundleName] = version;
                    }
                    else
                    {
                        Debug.LogWarning($"Duplicate AssetBundle version entry for {bundleName} with version {version}. Keeping first version: {_assetBundleVersions[bundleName]}");
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError($"Failed to parse AssetBundle version entry: {jsonObject}. Error: {e.Message}");
                }
            }
        }
        
        /// <summary>
        /// The lookup ignores case and surrounding spaces, so " Sounds " and "sounds" find the same
        /// entry. Unknown names log an error and use version 1.
        /// </summary>
        private int GetAssetBundleVersion(string bundleName)
        {
            bundleName = bundleName.Trim().ToLowerInvariant();
            if (_assetBundleVersions == null)
            {
                LoadAssetBundleVersions();
            }
            if (_assetBundleVersions.TryGetValue(bundleName, out var version))
            {
                return version;
            }
            
            // Return a default version if the bundle is not found in the version list.
            Debug.LogError($"No version found for AssetBundle: {bundleName}, assuming version 1. Please update file Assets/AssetBundles/Resources/AssetBundleVersions.json");
            return 1;
        }
    }
}
