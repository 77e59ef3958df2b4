/*
 * Shows what the trial's stimulus sequence asks for: the cue letter, the coloured border and the
 * probe letter inside it (the ITI and the delay show nothing). The times the cue, border and probe
 * appeared are Epoch times.
 */
using BGC.Utility;
using NewJalvotia.Core;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace NewDmccAxCpt
{
    public class DmccAxCptStimulusViewConfig : ITaskViewConfig
    {
        public DmccAxCptItemConfig itemConfig;
    }

    public class DmccAxCptStimulusViewElements : CoreStimulusViewElements
    {
        /// <summary>
        /// The cue's text comes from the item config when the view is presented, and the text stays
        /// hidden until the "Cue" key is shown.
        /// </summary>
        public TMP_Text cue;
        public TMP_Text probe;
        public Image border;
    }

    public class DmccAxCptStimulusView : GeneralTaskView
    {
        private DmccAxCptStimulusViewElements _elements => Elements as DmccAxCptStimulusViewElements;
        private DmccAxCptStimulusViewConfig _config => Config as DmccAxCptStimulusViewConfig;

        /// <summary>
        /// Each time field holds the Epoch.Time of the last show of its element, and the task's
        /// EvaluateTrial copies them into the trial result. Hiding leaves the value as it was, so a
        /// key not shown during a presentation keeps its earlier time, which is 0 before any show.
        /// </summary>
        public double presentCue;
        public double presentProbe;
        public double presentBorder;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            _elements.cue.text = _config.itemConfig.cue;
            _elements.probe.text = _config.itemConfig.probe;
            // Only the colour is set from the item, and the border's visibility is handled by the
            // "Border" key.
            _elements.border.color = _config.itemConfig.borderColor;
            // All three elements start hidden, so each one appears only when the sequence asks for
            // it.
            Show("Cue", false);
            Show("Border", false);
            Show("Probe", false);
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        public override void ShowElement(string key, object content = null)
        {
            // Any key other than "Cue", "Border" or "Probe" falls through the switch in Show and
            // changes nothing, and content is not read.
            Show(key, true);
        }

        public override void HideElement(string key)
        {
            Show(key, false);
        }

        private void Show(string key, bool show)
        {
            switch (key)
            {
                case "Cue":
                    _elements.cue.gameObject.SetActive(show);
                    // Showing the cue at Epoch time 12.5 stores 12.5, and a later hide keeps that
                    // 12.5.
                    presentCue = show ? Epoch.Time : presentCue;
                    break;
                case "Border":
                    _elements.border.gameObject.SetActive(show);
                    presentBorder = show ? Epoch.Time : presentBorder;
                    break;
                case "Probe":
                    _elements.probe.gameObject.SetActive(show);
                    presentProbe = show ? Epoch.Time : presentProbe;
                    break;
            }
        }
    }
}
