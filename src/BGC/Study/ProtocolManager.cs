using System.IO;
using BGC.IO.Logging;

namespace BGC.Study
{
    /// <summary>
    /// The protocol of a session: the elements it runs in order (here, one battery), and the
    /// study its sessions are counted in.
    /// </summary>
    public static class ProtocolManager
    {
        /// <summary>
        /// The index of the protocol element running now: the start runs a protocol of one
        /// element, its battery.
        /// </summary>
        public static int ElementNumber { get; }

        /// <summary>
        /// A study whose sessions are numbered in the order they were logged.
        /// </summary>
        public class Study
        {
            public static readonly Study BGCScience = new Study();

            private int _sessionNumber;

            /// <summary>
            /// This run's session: the first whose log folder does not exist yet in the output
            /// folder.
            /// </summary>
            public int SessionNumber
            {
                get
                {
                    if (_sessionNumber == 0)
                    {
                        for (_sessionNumber = 1; Directory.Exists(JsonLogger.SessionFolder(_sessionNumber)); _sessionNumber++)
                        {
                        }
                    }
                    return _sessionNumber;
                }
            }
        }
    }
}
