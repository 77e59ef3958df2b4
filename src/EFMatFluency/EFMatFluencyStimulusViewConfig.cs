/*
 * Settings for the equation stimulus: timing values, the item holding both numbers and the
 * operation, and a cue time that defaults to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSequence;
using TaskPattern;
using DG.Tweening;
using Deb = BGC.Debugging.Logger;

namespace EFMatFluency
{
    public class EFMatFluencyStimulusViewConfig : ITaskViewConfig
    {
        public EFMatFluencyTimingConfig timingConfig;
        public EFMatFluencyItemConfig itemConfig;
        public float cueTime = 1f;
    }
    
}
