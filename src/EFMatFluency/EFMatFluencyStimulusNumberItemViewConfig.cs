/*
 * Per-slot settings: the slot's position in the equation and its starting label text.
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
    public class EFMatFluencyStimulusNumberItemViewConfig : ITaskViewConfig
    {
        
        public int sequenceIndex;
        public string labelText;
    }
}
