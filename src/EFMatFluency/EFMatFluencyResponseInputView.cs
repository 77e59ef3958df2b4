/*
 * Answer display whose text label is the only store of the typed answer. Digits are appended as
 * characters and removed from the end. The length is read straight from the label, so delete and
 * submit availability always follows the visible text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSequence;
using TaskPattern;
using DG.Tweening;
using Deb = BGC.Debugging.Logger;


namespace EFMatFluency
{
    public class EFMatFluencyResponseInputView : GeneralTaskView
    {
        public string LabelText
        {
            get => _elements.label.text;
            set => _elements.label.text = value;
        }
        
        public int LabelLength => LabelText.Length;
        
        private EFMatFluencyResponseInputViewElements _elements => Elements as EFMatFluencyResponseInputViewElements;
        private EFMatFluencyResponseInputViewConfig _config => Config as EFMatFluencyResponseInputViewConfig;

        public void AddDigit(int digit)
        {
            LabelText += digit.ToString();
        }
        
        public void RemoveLastDigit()
        {
            // Deleting from an empty answer does nothing instead of calling Remove out of range.
            if (LabelLength < 1)
            {
                return;
            }
            LabelText = LabelText.Remove(LabelText.Length - 1, 1);
        }
        

    }        
}
