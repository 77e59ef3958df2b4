using System.IO;
using System.Text;
using BGC.Utility;
using LightJson;
using UnityEngine;

namespace BGC.IO.Logging
{
    /// <summary>
    /// A log file in its session's folder under the output folder: a header of metadata, then
    /// each object written, in order, under "Data". After every write the file is a whole JSON
    /// document, so a run that stops early leaves readable logs.
    /// </summary>
    public class JsonLogger
    {
        private const string Closing = "\n]}\n";

        private readonly FileStream _file;
        private bool _isEmpty = true;

        /// <summary>
        /// The folder of a session's logs.
        /// </summary>
        public static string SessionFolder(int sessionNumber) =>
            Path.Combine(Application.persistentDataPath, "Logs", "Session" + sessionNumber);

        private JsonLogger(FileStream file, JsonObject header)
        {
            _file = file;
            Write("{\"Header\": " + header.ToString(true) + ",\n\"Data\": [" + Closing);
        }

        public void WriteJsonObject(JsonObject data)
        {
            _file.Seek(-Closing.Length, SeekOrigin.End);
            Write((_isEmpty ? "\n" : ",\n") + data + Closing);
            _isEmpty = false;
        }

        /// <summary>
        /// Closes the file. The logs stay in the output folder; this program has no server to
        /// upload them to.
        /// </summary>
        public void CloseFile(bool upload) => _file.Dispose();

        private void Write(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            _file.Write(bytes, 0, bytes.Length);
            _file.Flush();
        }

        /// <summary>
        /// Gathers a log's metadata, then opens its file.
        /// </summary>
        public class Builder
        {
            private readonly JsonObject _header;
            private string _logType = "Log";
            private int _sessionNumber;

            public Builder(string applicationName, string applicationVersion, string buildVersion)
            {
                _header = new JsonObject()
                    .Add("Application", applicationName)
                    .Add("Version", applicationVersion)
                    .Add("Build", buildVersion);
            }

            /// <summary>
            /// Names the log's type, which also names its file, and stamps its creation time.
            /// </summary>
            public Builder SetStandardMetadata(string logType)
            {
                _logType = logType;
                _header.Add("LogType", logType).Add("Time", Epoch.Time);
                return this;
            }

            public Builder SetSessionNumber(int sessionNumber)
            {
                _sessionNumber = sessionNumber;
                _header.Add("Session", sessionNumber);
                return this;
            }

            internal Builder AddMetadata(string key, JsonValue value)
            {
                _header.Add(key, value);
                return this;
            }

            /// <summary>
            /// Opens the file &lt;type&gt;.json in the session's folder, or &lt;type&gt;_2.json
            /// and so on when the session already has a log of that type.
            /// </summary>
            public JsonLogger Build()
            {
                string folder = SessionFolder(_sessionNumber);
                Directory.CreateDirectory(folder);
                string path = Path.Combine(folder, _logType + ".json");
                for (int copy = 2; File.Exists(path); copy++)
                {
                    path = Path.Combine(folder, $"{_logType}_{copy}.json");
                }
                return new JsonLogger(new FileStream(path, FileMode.CreateNew, FileAccess.Write), _header);
            }
        }
    }
}
