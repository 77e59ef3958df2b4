/*
 * One symbol slot of the equation. It reads and writes its text label and shows or hides its
 * container, which is also exposed through the transform property.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSequence;
using TaskPattern;
using DG.Tweening;
using Deb = BGC.Debugging.Logger;
using LeTai.TranslucentImage;

namespace EFMatFluency
{
    public class EFMatFluencyStimulusNumberItemView : GeneralTaskView
    {
        /// <summary>
        /// Returns the container from the elements, not a transform belonging to this view object.
        /// </summary>
        public Transform transform => _elements.container;
        
        private EFMatFluencyStimulusNumberItemViewElements _elements => Elements as EFMatFluencyStimulusNumberItemViewElements;
        private EFMatFluencyStimulusNumberItemViewConfig _config => Config as EFMatFluencyStimulusNumberItemViewConfig;

        public void SetLabelText(string label)
        {
            _elements.label.text = label;
        }
        
        public string GetLabelText()
        {
            return _elements.label.text;
        }
        
        public void Show()
        {
            _elements.container.gameObject.SetActive(true);
        }
        
        public void Hide()
        {
            _elements.container.gameObject.SetActive(false);
        }

    } 
}
