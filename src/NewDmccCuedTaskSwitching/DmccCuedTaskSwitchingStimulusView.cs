/*
 * Shows what the trial's stimulus sequence asks for: the cue ("Attend ...") and the probe, each in
 * its colour (the ITI and the delay show nothing).
 */
using NewMuri.Core;
using TaskPattern;
using TMPro;

namespace NewDmccCuedTaskSwitching
{
    /// <summary>
    /// NextTrial sets this on the view before the trial runs. The view takes the cue's and the
    /// probe's text and colour from the item config.
    /// </summary>
    public class DmccCuedTaskSwitchingStimulusViewConfig : ITaskViewConfig
    {
        public DmccCuedTaskSwitchingItemConfig itemConfig;
    }

    public class DmccCuedTaskSwitchingStimulusViewElements : CoreStimulusViewElements
    {
        public TMP_Text cue;
        public TMP_Text probe;
    }

    public class DmccCuedTaskSwitchingStimulusView : GeneralTaskView
    {
        private DmccCuedTaskSwitchingStimulusViewElements _elements => Elements as DmccCuedTaskSwitchingStimulusViewElements;
        private DmccCuedTaskSwitchingStimulusViewConfig _config => Config as DmccCuedTaskSwitchingStimulusViewConfig;

        /// <summary>
        /// Both texts and colours are written first, and then both letters are hidden. The
        /// container therefore comes up blank, and a letter appears only when the stimulus sequence
        /// shows it.
        /// </summary>
        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            _elements.cue.text = _config.itemConfig.cue;
            _elements.cue.color = _config.itemConfig.cueColor;
            _elements.probe.text = _config.itemConfig.probe;
            _elements.probe.color = _config.itemConfig.probeColor;
            HideElement("Cue");
            HideElement("Probe");
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        /// <summary>
        /// The content argument is ignored; only the key selects the element.
        /// </summary>
        public override void ShowElement(string key, object content = null)
        {
            Show(key, true);
        }

        public override void HideElement(string key)
        {
            Show(key, false);
        }

        /// <summary>
        /// Keys are matched exactly and case-sensitively. Any key other than "Cue" or "Probe"
        /// changes nothing.
        /// </summary>
        private void Show(string key, bool show)
        {
            if (key == "Cue")
            {
                _elements.cue.gameObject.SetActive(show);
            }
            else if (key == "Probe")
            {
                _elements.probe.gameObject.SetActive(show);
            }
        }
    }
}
