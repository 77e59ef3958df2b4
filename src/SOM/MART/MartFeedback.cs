using System.Collections.Generic;

namespace SOM.MART
{
    /// <summary>
    /// How a music attention trial went: a span for each entrance the listener was to catch.
    /// </summary>
    public interface ISomMartFeedbackProperties
    {
        IReadOnlyList<MartSpanState> ResultSpans { get; }
    }

    /// <summary>
    /// An entrance of an instrument, on its button: from the listener's tap (or, when it was
    /// missed, from the entrance) to the end of the instrument's part, in seconds from the
    /// trial's start. A span still active has no end yet.
    /// </summary>
    public class MartSpanState
    {
        public string buttonId;
        public int buttonIndex;
        public double startTimeInTrial;
        public double endTimeInTrial;
        public bool missedStart;
        public bool currentlyActive;
    }

    /// <summary>
    /// The hint box's messages after a trial: every entrance caught, or how many of how many.
    /// </summary>
    public class SomMartMessageTemplates
    {
        public string allCaught = "You caught every entrance!";
        public string someCaught = "You caught {0} of {1} entrances.";
    }
}
