/*
 * Shows what the trial's stimulus sequence asks for: nothing in the ITI, then the stimulus, which
 * the Simon task's part of this class, beside its elements, shows.
 */
using TaskPattern;

namespace NewLanneVo
{
    public class LanneVoStimulusViewConfig : ITaskViewConfig
    {
        public LanneVoItemConfig itemConfig;
        public LanneVoTimingConfig timingConfig;
        public double stimulusVerticalOffset;
    }

    public partial class LanneVoStimulusView : GeneralTaskView
    {
        private LanneVoStimulusViewElements _elements => Elements as LanneVoStimulusViewElements;
        private LanneVoStimulusViewConfig _config => Config as LanneVoStimulusViewConfig;

        partial void ShowStimulus(bool show);

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            ShowStimulus(false);
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        public override void ShowElement(string key, object content = null)
        {
            if (key == "Stim")
            {
                ShowStimulus(true);
            }
        }

        public override void HideElement(string key)
        {
            if (key == "Stim")
            {
                ShowStimulus(false);
            }
        }
    }
}
