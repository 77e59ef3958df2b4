/*
 * Shows a trial's stimulus items once its inter-trial interval and their fixation (its delay and
 * duration) are over, until the next trial: each an image of its shape, named after its slot, with
 * its labels on it, the bottom one in the colour the trial file names. The build compiles this
 * file into the new task too.
 */
using JALVOTIA.Core;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SelneZo
{
    public class SelneZoStimulusViewConfig : ITaskViewConfig
    {
        public SelneZoItemConfig itemConfig;
        public SelneZoTimingConfig timingConfig;
    }

    public class SelneZoStimulusViewElements : CoreStimulusViewElements { }

    public class SelneZoStimulusView : GeneralTaskView
    {
        private SelneZoStimulusViewElements _elements => Elements as SelneZoStimulusViewElements;
        private SelneZoStimulusViewConfig _config => Config as SelneZoStimulusViewConfig;

        /// <summary>
        /// Counts the presentations, so that a delay begun for an earlier trial shows nothing.
        /// </summary>
        private int _presented;

        protected override bool DoPresent()
        {
            int presented = ++_presented;
            _elements.container.gameObject.SetActive(true);
            Clear(_elements.container);
            float iti = _config.itemConfig.timingConfig.itiDuration;
            foreach (StimConfig stim in _config.itemConfig.stimConfigs)
            {
                GameObject item = AddImage(stim.slotName, stim.sprite, _elements.container).gameObject;
                AddLabel("label", stim.label, Color.white, item.transform);
                AddLabel("topLabel", stim.topLabel, Color.white, item.transform);
                AddLabel("bottomLabel", stim.bottomLabel, LabelColor(stim.bottomLabelColor), item.transform);
                item.SetActive(false);
                RunAfterDelay(iti + stim.fixationTiming.delay + stim.fixationTiming.duration, () =>
                {
                    if (presented == _presented)
                    {
                        item.SetActive(true);
                    }
                }).Forget();
            }
            return false;
        }

        protected override bool DoDismiss()
        {
            _presented++;
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        private Color LabelColor(string colorName)
        {
            var colors = _config.itemConfig.colorDictionary;
            return colorName != null && colors != null && colors.TryGetValue(colorName, out Color color) ? color : Color.white;
        }

        /// <summary>
        /// An image of that name, with the sprite, under the parent.
        /// </summary>
        public static Image AddImage(string name, Sprite sprite, Transform parent)
        {
            Image image = new GameObject(name).AddComponent<Image>();
            image.sprite = sprite;
            image.transform.SetParent(parent, false);
            return image;
        }

        /// <summary>
        /// A text of that name under the parent, where there is a text to show.
        /// </summary>
        public static void AddLabel(string name, string text, Color color, Transform parent)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            TMP_Text label = new GameObject(name).AddComponent<TextMeshProUGUI>();
            label.text = text;
            label.color = color;
            label.transform.SetParent(parent, false);
        }

        public static void Clear(Transform parent)
        {
            foreach (Transform child in parent)
            {
                Object.Destroy(child.gameObject);
            }
        }
    }
}
