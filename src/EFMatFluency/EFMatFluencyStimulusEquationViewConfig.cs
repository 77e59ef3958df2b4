/*
 * Configuration for the equation display, holding the item whose two numbers and operation are
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSequence;
using TaskPattern;
using DG.Tweening;
using LeTai.TranslucentImage;
using Deb = BGC.Debugging.Logger;

namespace EFMatFluency
{
    public class EFMatFluencyStimulusEquationViewConfig : ITaskViewConfig
    {
        public EFMatFluencyItemConfig itemConfig;

    }
    
}
