using UnityEngine;

namespace BGC.IO.Logging
{
    /// <summary>
    /// The program's name and version, as its logs record them.
    /// </summary>
    public static class ApplicationData
    {
        public static string Name => Application.productName;

        public static string Version => Application.version;
    }
}
