/*
 * Shows a trial's stimulus once its inter-trial interval is over. What the stimulus is, and the
 * elements it is shown on, the task's part of this class beside its elements says. The build
 * compiles this file into the flanker task too.
 */
using TaskPattern;

namespace LanneVo
{
    public class LanneVoStimulusViewConfig : ITaskViewConfig
    {
        public LanneVoItemConfig itemConfig;
        public LanneVoTimingConfig timingConfig;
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
            RunAfterDelay(_config.timingConfig.itiDuration, () => ShowStimulus(true)).Forget();
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }
    }
}
