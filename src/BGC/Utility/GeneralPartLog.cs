using BGC.IO.Logging;
using LightJson;

namespace BGC.Utility
{
    /// <summary>
    /// The log of one part of a battery stage, such as its trials: one JSON object an event.
    /// </summary>
    public class GeneralPartLog
    {
        private readonly JsonLogger _logger;

        internal GeneralPartLog(JsonLogger logger) => _logger = logger;

        public void LogJsonObject(JsonObject data) => _logger.WriteJsonObject(data);
    }
}
