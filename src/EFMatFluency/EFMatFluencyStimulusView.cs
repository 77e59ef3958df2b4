/*
 * Equation stimulus view. It binds an equation subview to the trial's item values and presents it.
 * When presentation completes, it hides the equation and records the presentation time, and the
 * equation stays hidden until the sequence shows the "stim" element. Presentation is reported as
 * taking time and ends only when the equation's callback runs.
 */
using UnityEngine;
using TaskPattern;
using BGC.UI.Panel;
using DG.Tweening;
using Deb = BGC.Debugging.Logger;
using BGC.Utility;

namespace EFMatFluency
{
    public class EFMatFluencyStimulusView : GeneralTaskView, ITaskStimulusTimesSource
    {
        private EFMatFluencyStimulusViewElements _elements => Elements as EFMatFluencyStimulusViewElements;
        private EFMatFluencyStimulusViewConfig _config => Config as EFMatFluencyStimulusViewConfig;

        private EFMatFluencyStimulusEquationView _equationView;
        
        /// <summary>
        /// Epoch time at which presentation completed, read through GetPresentationTime; it keeps
        /// its last value until the next presentation completes.
        /// </summary>
        private double _presentationTime;
        
        public double GetPresentationTime()
        {
            return _presentationTime;
        }

        protected override void PreparePresent()
        {
            CreateSubviews();
        }
        
        private void CreateSubviews()
        {
            // The subview is created once, but its elements and a new config with the current item
            // values are set on every prepare, so each trial shows its own equation.
            if (_equationView == null)
            {
                _equationView = new EFMatFluencyStimulusEquationView();
            }

            _equationView.SetElements(_elements.equationViewElements);
            var equationViewConfig = new EFMatFluencyStimulusEquationViewConfig()
            {
                itemConfig = _config.itemConfig
            };
            _equationView.SetConfig(equationViewConfig);
        }
        
        protected override bool DoPresent()
        {
            Debug.Log($"[EFMatFluencyStimulusView] DoPresent\n");
            Debug.Log($"num1: {_config.itemConfig.num1}, num2: {_config.itemConfig.num2}, operation: {_config.itemConfig.operation}\n");
            _elements.container.gameObject.SetActive(true);

            _equationView.Present(PresentEquationDone);
            
            // Returning true keeps the presentation open until PresentEquationDone calls
            // PresentDone.
            return true;
        }
        
        private void PresentEquationDone(ITaskView sender)
        {
            Debug.Log("[EFMatFluencyStimulusView] PresentEquationDone\n");
            // The equation is hidden on completion, and only ShowElement with "stim" makes it
            // visible again.
            SetSubviewVisible(false);
            _presentationTime = Epoch.Time;
            PresentDone();
        }

        protected override bool DoDismiss()
        {
            Debug.Log("[EFMatFluencyStimulusView] DoDismiss\n");

            _equationView.Dismiss();
            _elements.container.gameObject.SetActive(false);
            return false;
        }
        
        protected void SetSubviewVisible(bool visible)
        {
            _equationView.SetVisible(visible);
        }
        
        public override void ShowElement(string key, object content = null)
        {
            if (key == "stim")
            {
                SetSubviewVisible(true);
            }
        }

        public override void HideElement(string key)
        {
            if (key == "stim")
            {
                SetSubviewVisible(false);
            }
        }
        
    } 
}
