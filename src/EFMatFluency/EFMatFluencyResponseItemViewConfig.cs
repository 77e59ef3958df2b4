/*
 * Per-button settings: the number shown on the label and whether the button is visible.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSequence;
using TaskPattern;
using Deb = BGC.Debugging.Logger;
using DG.Tweening;


namespace EFMatFluency
{
    public class EFMatFluencyResponseItemViewConfig : ITaskViewConfig
    {
        public int num;
        public bool isActive;
    }
}
