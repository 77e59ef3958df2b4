/*
 * Treats a downloaded directory as the processed result and reports its version from files inside
 * that folder, falling back to the base class's companion version file.
 */
using System;
using System.IO;
using BGC.Parameters;
using LightJson;
using UnityEngine;

namespace Downloadable
{
    [PropertyChoiceTitle("Downloadable Archive", "DownloadableArchive")]
    [PropertyChoiceInfo("Downloadable Archive")]
    public class DownloadableArchive : DownloadableBase
    {
        public string FolderPath => DownloadPath;

        /// <summary>
        /// Looks for version.json first and returns parsed JSON, or the raw text when it does not
        /// parse. It then tries version.txt, trimmed. Any IO error is swallowed so the base lookup
        /// still runs.
        /// </summary>
        protected override JsonValue GetVersion()
        {
            try
            {
                if (!string.IsNullOrEmpty(FolderPath) && Directory.Exists(FolderPath))
                {
                    var versionJsonPath = Path.Combine(FolderPath, "version.json");
                    if (File.Exists(versionJsonPath))
                    {
                        var json = File.ReadAllText(versionJsonPath);
                        try { return JsonValue.Parse(json); } catch { return json; }
                    }
                    var versionTxtPath = Path.Combine(FolderPath, "version.txt");
                    if (File.Exists(versionTxtPath))
                    {
                        return File.ReadAllText(versionTxtPath).Trim();
                    }
                }
            }
            catch { }
            return base.GetVersion();
        }

        public override ProcessResult ProcessData(string filePath)
        {
            // The base call records the path even when the check below fails.
            base.ProcessData(filePath);

            // A single downloaded file is rejected; only a directory counts.
            if (Directory.Exists(filePath))
            {
                //The processed data is the folder's contents, so keep as the download location.
                return new ProcessResult(true);
            }
            else
            {
                var errorMessage = "Failed to process data for " + URL + " at " + filePath + ": Source was not an archive.";
                return new ProcessResult(false, errorMessage);
            }
        }
    }
}
