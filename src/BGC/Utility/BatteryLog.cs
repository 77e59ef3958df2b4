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

        internal BatteryLog(JsonLogger logger) => _logger = logger;

        /// <summary>
        /// Logs a part's summary under the part's name and the time it began.
        /// </summary>
        public void LogJsonObject(string partName, double time, JsonObject data) =>
            _logger.WriteJsonObject(new JsonObject()
                .Add("Part", partName)
                .Add("Time", time)
                .Add("Data", data));
    }
}
