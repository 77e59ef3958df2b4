/*
 * Sprites for one trial, one per character of the stimulus and of each response string, plus
 * timing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DalbeVia
{
    public class DalbeViaItemConfig
    {
        public DalbeViaTimingConfig timingConfig;
        public List<Sprite> stimArrows;
        public List<Sprite> resp1Arrows;
        public List<Sprite> resp2Arrows;

    }
}
