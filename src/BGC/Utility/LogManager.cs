using System;
using System.Collections.Generic;
using BGC.IO.Logging;
using LightJson;
using UnityEngine;
using BGC.Study;

namespace BGC.Utility
{
    /// <summary>
    /// Opens the logs of the running battery in the session's log folder: the battery log, and a
    /// part log for each part of a stage that asks for one.
    /// </summary>
    public static class LogManager
    {
        private static readonly List<(JsonLogger log, bool upload)> _openLogs = new List<(JsonLogger, bool)>();
        private static string _batteryName = "";
        private static BatteryLog _batteryLog;
        private static Action<JsonObject> _summaryLogged;

        /// <summary>
        /// Names the battery whose logs open from now on; each summary its battery log writes is
        /// also handed to summaryLogged.
        /// </summary>
        public static void BeginBattery(string batteryName, Action<JsonObject> summaryLogged = null)
        {
            EndBattery();
            _batteryName = batteryName;
            _summaryLogged = summaryLogged;
        }

        /// <summary>
        /// Closes the battery's logs.
        /// </summary>
        public static void EndBattery()
        {
            foreach ((JsonLogger log, bool upload) in _openLogs)
            {
                log.CloseFile(upload);
            }
            _openLogs.Clear();
            _batteryLog = null;
            _summaryLogged = null;
        }

        /// <summary>
        /// The battery's log, opened on first use.
        /// </summary>
        public static BatteryLog GetBatteryLog() => _batteryLog ?? (_batteryLog = new BatteryLog(Open(Builder("Battery"), true), _summaryLogged));

        /// <summary>
        /// Opens the log of a stage's part. Its header holds the stage's settings, the script
        /// variables as the part began, and the entries of additionalHeader.
        /// </summary>
        public static GeneralPartLog CreateGeneralLog(
            string partName,
            JsonObject stageInfo,
            JsonObject scriptContext,
            JsonObject additionalHeader = null,
            bool upload = true)
        {
            JsonLogger.Builder builder = Builder(partName)
                .AddMetadata("StageInfo", stageInfo)
                .AddMetadata("ScriptContext", scriptContext);
            foreach (KeyValuePair<string, JsonValue> entry in additionalHeader ?? new JsonObject())
            {
                builder.AddMetadata(entry.Key, entry.Value);
            }
            return new GeneralPartLog(Open(builder, upload));
        }

        public static void LogException(Exception exception, string message) =>
            Debug.LogError($"{message}: {exception}");

        private static JsonLogger.Builder Builder(string logType) =>
            new JsonLogger.Builder(ApplicationData.Name, ApplicationData.Version, BuildVersionInfo.GetBuildVersion())
                .SetStandardMetadata(logType)
                .SetSessionNumber(ProtocolManager.Study.BGCScience.SessionNumber)
                .AddMetadata("Battery", _batteryName);

        private static JsonLogger Open(JsonLogger.Builder builder, bool upload)
        {
            JsonLogger log = builder.Build();
            _openLogs.Add((log, upload));
            return log;
        }
    }
}
