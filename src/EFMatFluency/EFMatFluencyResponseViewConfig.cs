/*
 * Settings for the response view: timing values, and the item configuration passed to the digit
 * button presenter.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSequence;
using TaskPattern;
using DG.Tweening;
using LeTai.TranslucentImage;
using EFMat;
using Deb = BGC.Debugging.Logger;

namespace EFMatFluency
{
    public class EFMatFluencyResponseViewConfig : ITaskViewConfig
    {
        public EFMatFluencyTimingConfig timingConfig;
        public EFMatFluencyItemConfig itemConfig;
    }
    
}
