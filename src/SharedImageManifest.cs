/*
 * Lazily built singleton that loads a JSON manifest from Resources and maps shared image names to
 * asset names, matching names without regard to case. It also exposes a static descriptor of the
 * downloadable bundle those images belong to.
 */
using System.Collections.Generic;
using Downloadable;
using UnityEngine;
using LightJson;

public class SharedImageManifest
{
    private static SharedImageManifest _instance;
    private static readonly object _lock = new object();
    private readonly Dictionary<string, string> _sharedImagesMap;


    private static readonly DownloadableAssetBundle _assetBundle = new DownloadableAssetBundle
    {
        BundleName = "sharedimageproviderimages", // must match name in database
        DisplayName = "Shared Images"
    };

    public static DownloadableAssetBundle AssetBundle
    {
        get
        {
            return _assetBundle;
        }
    }


    public static SharedImageManifest Instance
    {
        get
        {
            // Double-checked locking: the outer test skips the lock once the instance is built,
            // and the inner test stops two threads that both passed the outer test from building
            // two instances.
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new SharedImageManifest();
                    }
                }
            }
            return _instance;
        }
    }

    private SharedImageManifest()
    {
        // OrdinalIgnoreCase lets "Cat" and "cat" find the same entry.
        _sharedImagesMap = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

        TextAsset manifestText = Resources.Load<TextAsset>("SharedImageProviderImages_manifest");
        if (manifestText != null)
        {
            var json = JsonValue.Parse(manifestText.text);
            var images = (JsonArray)json["images"];
            if (images != null)
            {
                foreach (var item in images)
                {
                    string name = (string)item["name"];
                    string asset = (string)item["asset"];
                    // Indexer assignment means a repeated name replaces the earlier asset instead
                    // of throwing.
                    _sharedImagesMap[name] = asset;
                }
            }
            else
            {
                Debug.LogError("No 'textures' array found in SharedImageProviderImages_manifest.");
            }
        }
        else
        {
            Debug.LogError("SharedImageProviderImages_manifest not found in Resources.");
        }
    }

    public List<string> GetSharedImageNames()
    {
        // Returns a copy, so callers can change the list without touching the map.
        return new List<string>(_sharedImagesMap.Keys);
    }

    public bool HasSharedImageAsset(string name)
    {
        return _sharedImagesMap.ContainsKey(name);
    }


    public string GetSharedImageAsset(string name)
    {
        if (_sharedImagesMap.TryGetValue(name, out string asset))
        {
            return asset;
        }
        // Null signals a name that is not in the manifest.
        return null;
    }
}
