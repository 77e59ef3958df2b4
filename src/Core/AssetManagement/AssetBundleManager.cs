using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Core.AssetManagement
{
    /// <summary>
    /// Keeps each asset bundle loaded once, keyed by its file path, and counts the references
    /// taken on it: a bundle is unloaded when the last one is given back.
    /// </summary>
    public class AssetBundleManager
    {
        private class LoadedBundle
        {
            public AssetBundle bundle;
            public int references;
        }

        private static AssetBundleManager _instance;
        public static AssetBundleManager Instance => _instance ??= new AssetBundleManager();

        private readonly Dictionary<string, LoadedBundle> _loadedBundles = new Dictionary<string, LoadedBundle>();

        public bool IsBundleLoaded(string path) => _loadedBundles.ContainsKey(path);

        /// <summary>
        /// The loaded bundle at path, or null. Takes no reference.
        /// </summary>
        public AssetBundle GetLoadedBundle(string path) => _loadedBundles.TryGetValue(path, out var loaded) ? loaded.bundle : null;

        /// <summary>
        /// Takes a reference on the bundle at path, loading it first if needed. Returns null, with
        /// no reference taken, when it can't be loaded.
        /// </summary>
        public AssetBundle LoadBundle(string path)
        {
            if (!_loadedBundles.TryGetValue(path, out var loaded))
            {
                var bundle = AssetBundle.LoadFromFile(path);
                if (bundle == null)
                {
                    return null;
                }
                _loadedBundles[path] = loaded = new LoadedBundle { bundle = bundle };
            }
            loaded.references++;
            return loaded.bundle;
        }

        public System.Threading.Tasks.Task<AssetBundle> LoadBundleAsync(string path) =>
            System.Threading.Tasks.Task.FromResult(LoadBundle(path));

        public IEnumerator LoadBundleCoroutine(string path, Action<AssetBundle> onComplete)
        {
            onComplete?.Invoke(LoadBundle(path));
            yield break;
        }

        /// <summary>
        /// An asset of the loaded bundle at path, or null when the bundle is not loaded or has no
        /// such asset.
        /// </summary>
        public System.Threading.Tasks.Task<T> LoadAssetAsync<T>(string path, string assetName) where T : UnityEngine.Object =>
            System.Threading.Tasks.Task.FromResult(GetLoadedBundle(path)?.LoadAsset<T>(assetName));

        public IEnumerator LoadAssetCoroutine<T>(string path, string assetName, Action<T> onComplete) where T : UnityEngine.Object
        {
            onComplete?.Invoke(GetLoadedBundle(path)?.LoadAsset<T>(assetName));
            yield break;
        }

        /// <summary>
        /// Gives back one reference on the bundle at path, and unloads it when none is left.
        /// </summary>
        public void UnloadBundle(string path, bool unloadAllLoadedObjects)
        {
            if (_loadedBundles.TryGetValue(path, out var loaded) && --loaded.references == 0)
            {
                _loadedBundles.Remove(path);
                loaded.bundle.Unload(unloadAllLoadedObjects);
            }
        }
    }
}
