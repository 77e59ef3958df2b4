/*
 * The settings object the item configurator refills for each trial: cue and probe text, resolved
 * colors, button labels and durations.
 */
using TaskPattern;
using UnityEngine;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingItemConfig
    {
        public DmccCuedTaskSwitchingTimingConfig timingConfig;
        public string cue;
        public string probe;
        public Color cueColor;
        public Color probeColor;
        public string button1Label;
        public string button2Label;
    }
}
