/*
 * Bundle handed to the trial sequence controllers. ChegssTask sets CorrectTimeOut when the item's
 * correct response is empty.
 */
using System;
using TaskPattern;

namespace Chegss
{
    public class ChegssTaskTrialConfig : ITaskTrialConfig, CoreSequence.ISingleCorrectResponseProvider<string>
    {
        public ChegssItemConfig itemConfig;
        public ChegssTimingConfig timingConfig;

        public String CorrectResponse { get; set; }
        public bool CorrectTimeOut { get; set; }
    }

}
