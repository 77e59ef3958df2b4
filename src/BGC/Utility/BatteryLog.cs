using System;
using BGC.IO.Logging;
using LightJson;

namespace BGC.Utility
{
    /// <summary>
    /// The log of a battery, where each stage's parts write their summaries.
    /// </summary>
    public class BatteryLog
    {
        private readonly JsonLogger _logger;
        private readonly Action<JsonObject> _summaryLogged;

        internal BatteryLog(JsonLogger logger, Action<JsonObject> summaryLogged)
        {
            _logger = logger;
            _summaryLogged = summaryLogged;
        }

        /// <summary>
        /// Logs a part's summary under the part's name and the time it began, and hands it on to
        /// the battery's session log.
        /// </summary>
        public void LogJsonObject(string partName, double time, JsonObject data)
        {
            JsonObject summary = new JsonObject()
                .Add("Part", partName)
                .Add("Time", time)
                .Add("Data", data);
            _logger.WriteJsonObject(summary);
            _summaryLogged?.Invoke(summary);
        }
    }
}
