using System.IO;
using UnityEngine;

namespace BGC.IO
{
    /// <summary>
    /// Where the program's data lives on disk.
    /// </summary>
    public static class DataManagement
    {
        /// <summary>
        /// The folder at the given path under the data folder (Application.persistentDataPath).
        /// </summary>
        public static string PathForDataSubDirectory(params string[] path) =>
            Path.Combine(Application.persistentDataPath, Path.Combine(path));
    }
}
