/*
 * Equation display built from four item views: left number, operator, right number and equals
 * sign. PreparePresent creates the views once. Each presentation writes the current item's numbers
 * and operation into the first three labels, so the config must be set before Present.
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
    public class EFMatFluencyStimulusEquationView : GeneralTaskView
    {
        private EFMatFluencyStimulusNumberItemView _numberLeftView;
        private EFMatFluencyStimulusNumberItemView _operationView;
        private EFMatFluencyStimulusNumberItemView _numberRightView;
        private EFMatFluencyStimulusNumberItemView _equalsView;

        private EFMatFluencyStimulusEquationViewElements _elements => Elements as EFMatFluencyStimulusEquationViewElements;
        private EFMatFluencyStimulusEquationViewConfig _config => Config as EFMatFluencyStimulusEquationViewConfig;

        protected override void PreparePresent()
        {
            CreateSubviews();
        }

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            ShowValues();
            // Returning false means presentation completes without waiting.
            return false;
        }

        private void ShowValues()
        {
            // num1 and num2 are written with ToString and the operation as given; the equals
            // sign's label is not touched here.
            _numberLeftView.SetLabelText(_config.itemConfig.num1.ToString());
            _operationView.SetLabelText(_config.itemConfig.operation);
            _numberRightView.SetLabelText(_config.itemConfig.num2.ToString());
        }
        
        private void CreateSubviews()
        {
            // Views are created only on the first prepare and stay bound to the elements they
            // received then.
            if (_numberLeftView == null)
            {
                _numberLeftView = CreateNumberView(0, "", _elements.numberLeft);
            }
            
            if (_operationView == null)
            {
                _operationView = CreateNumberView(1, "", _elements.operatorSymbol);
            }
            
            if (_numberRightView == null)
            {
                _numberRightView = CreateNumberView(2, "", _elements.numberRight);
            }
            
            if (_equalsView == null)
            {
                // Sequence indices 0 to 3 follow the left-to-right order of the equation, and only
                // the equals view starts with the label text "=".
                _equalsView = CreateNumberView(3, "=",  _elements.equalsSymbol);
            }
        }
        
        private EFMatFluencyStimulusNumberItemView CreateNumberView(int sequenceIndex, string labelText, EFMatFluencyStimulusNumberItemViewElements viewElements)
        {
            var numberView = new EFMatFluencyStimulusNumberItemView();
            numberView.SetElements(viewElements);
            
            var numberViewConfig = new EFMatFluencyStimulusNumberItemViewConfig()
            {
                sequenceIndex = sequenceIndex,
                labelText = labelText
            };
            numberView.SetConfig(numberViewConfig);

            return numberView;
        }
        

        public void SetVisible(bool visible)
        {
            // Only the container is toggled, so the labels keep their values for when it is shown
            // again.
            _elements.container.gameObject.SetActive(visible);
        }
    } 
}
