/*
 * Parses a downloaded file as UTF-8 JSON and takes its version from the content when present.
 */
using System.Text;
using BGC.Parameters;
using LightJson;

namespace Downloadable
{
    [PropertyChoiceTitle("Downloadable Json File", "DownloadableJsonFile")]
    [PropertyChoiceInfo("Downloadable Json File")]
    public class DownloadableJsonFile : DownloadableFile<JsonValue>
    {
        protected override JsonValue ProcessFileData(byte[] file)
        {
            var jsonString = Encoding.UTF8.GetString(file);
            return JsonValue.Parse(jsonString);
        }

        /// <summary>
        /// Re-reads the file through ProcessedData and returns the first top-level key matching
        /// Version in any letter case. A non-object, a missing key or a read error falls back to
        /// the companion version file.
        /// </summary>
        protected override JsonValue GetVersion()
        {
            try
            {
                var json = ProcessedData;
                if (json.IsJsonObject)
                {
                    var obj = json.AsJsonObject;
                    foreach (var kv in obj)
                    {
                        if (string.Equals(kv.Key, "Version", System.StringComparison.OrdinalIgnoreCase))
                        {
                            return kv.Value;
                        }
                    }
                }
            }
            catch { }
            return base.GetVersion();
        }
    }
}
