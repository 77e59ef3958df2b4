using Cysharp.Threading.Tasks;
using JALVOTIA.Core;
using TaskPattern;
using TMPro;

namespace DmccStroop
{
    public class DmccStroopStimulusViewConfig : ITaskViewConfig
    {
        public DmccStroopDatasetItem trial;
    }

    public class DmccStroopStimulusViewElements : CoreStimulusViewElements
    {
        public TMP_Text word;
    }

    /// <summary>
    /// Shows the trial's word in its ink for the trial's stimulus duration; the screen then stays
    /// blank until the trial ends.
    /// </summary>
    public class DmccStroopStimulusView : GeneralTaskView
    {
        private DmccStroopStimulusViewElements _elements => Elements as DmccStroopStimulusViewElements;
        private DmccStroopStimulusViewConfig _config => Config as DmccStroopStimulusViewConfig;
        private int _presentations;

        protected override bool DoPresent()
        {
            DmccStroopDatasetItem trial = _config.trial;
            _elements.container.gameObject.SetActive(true);
            _elements.word.text = trial.stimLabel;
            _elements.word.color = trial.ColorDict[trial.stimColor];
            _elements.word.gameObject.SetActive(true);
            // The word of a later trial, shown before this one's time is up, stays.
            int presentation = ++_presentations;
            RunAfterDelay(trial.stimulusDuration, () =>
            {
                if (presentation == _presentations)
                {
                    _elements.word.gameObject.SetActive(false);
                }
            }).Forget();
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }
    }
}
