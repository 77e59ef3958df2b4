// Stand-in for the Unity engine's AssetBundle. The engine's bundle format can't be read here: a
// bundle file is a zip archive, and each file in it is an asset, made as Resources makes its
// assets (text, or a blank placeholder).
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        private string _path;

        private AssetBundle() { }

        /// <summary>Null when the file is missing or is not a zip archive.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            try
            {
                using (ZipFile.OpenRead(path))
                {
                    return new AssetBundle { _path = path, name = Path.GetFileNameWithoutExtension(path) };
                }
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException || e is UnauthorizedAccessException)
            {
                Debug.LogError($"Unable to open archive file: {path}");
                return null;
            }
        }

        /// <summary>The paths in the bundle, in lower case as the engine gives them.</summary>
        public string[] GetAllAssetNames() => Read(null, e => e.FullName.ToLowerInvariant());

        /// <summary>True for a path in the bundle or the name of an asset, in any case.</summary>
        public bool Contains(string name) => Read(name, e => e).Length > 0;

        public T LoadAsset<T>(string name) where T : Object => Read(name, Make<T>).OfType<T>().FirstOrDefault();

        public T[] LoadAllAssets<T>() where T : Object => Read(null, Make<T>).OfType<T>().ToArray();

        /// <summary>Nothing is held open between reads, so there is nothing to free.</summary>
        public void Unload(bool unloadAllLoadedObjects) { }

        /// <summary>What select gives for each file that name matches (every file when null).</summary>
        private R[] Read<R>(string name, Func<ZipArchiveEntry, R> select)
        {
            using (ZipArchive zip = ZipFile.OpenRead(_path))
            {
                return zip.Entries.Where(e => e.Name != "" && (name == null ||
                        string.Equals(e.FullName, name, StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(Path.GetFileNameWithoutExtension(e.Name), name, StringComparison.OrdinalIgnoreCase)))
                    .Select(select).ToArray();
            }
        }

        private static Object Make<T>(ZipArchiveEntry entry) where T : Object =>
            Resources.MakeAsset(typeof(T), Path.GetFileNameWithoutExtension(entry.Name), () =>
            {
                using (Stream s = entry.Open())
                using (MemoryStream m = new MemoryStream())
                {
                    s.CopyTo(m);
                    return m.ToArray();
                }
            });
    }
}
