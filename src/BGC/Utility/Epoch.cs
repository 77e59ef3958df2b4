using System;

namespace BGC.Utility
{
    /// <summary>
    /// The time that logs are stamped with.
    /// </summary>
    public static class Epoch
    {
        private static readonly double _startMilliseconds = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        /// <summary>
        /// Milliseconds since the Unix epoch: the clock at the program's start, advanced by the
        /// engine's unscaled time since then.
        /// </summary>
        public static double Time => _startMilliseconds + UnityEngine.Time.realtimeSinceStartupAsDouble * 1000.0;
    }
}
