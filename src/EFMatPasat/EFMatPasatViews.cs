/*
 * The PASAT trial's views. The stimulus view shows the trial's number for the display time. The
 * answer buttons are presented as a group: button i shows minSum + i, the first numOptions of
 * them shown, placed by the layout in rows; a practice answer's button turns green when right
 * and red when wrong for the feedback's duration.
 */
using System;
using System.Collections.Generic;
using BGC.Utility;
using TaskPattern;
using TMPro;
using UnityEngine;

namespace EFMatPasat
{
    public class EFMatPasatStimulusView : GeneralTaskView
    {
        private EFMatPasatStimulusViewElements _elements => Elements as EFMatPasatStimulusViewElements;
        private EFMatPasatStimulusViewConfig _config => Config as EFMatPasatStimulusViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            _elements.cue.text = _config.itemConfig.currentCueNumber.ToString();
            RunAfterDelay(_config.timingConfig.stimDisplayTime, () => _elements.container.gameObject.SetActive(false)).Forget();
            return false;
        }

        protected override bool DoDismiss()
        {
            CancelCoroutines();
            _elements.container.gameObject.SetActive(false);
            return false;
        }
    }

    public class EFMatPasatStimulusViewConfig : ITaskViewConfig
    {
        public EFMatPasatTimingConfig timingConfig;
        public EFMatPasatItemConfig itemConfig;
    }

    public class EFMatPasatStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public TMP_Text cue;
    }

    public class EFMatPasatResponseItemPresenter
    {
        public EFMatPasatItemConfig itemConfig;
        public List<EFMatPasatResponseItemViewElements> buttons;
        public EFMatPasatResponseItemViewLayout layout;

        private List<EFMatPasatResponseItemView> _buttonViews;

        public int EnabledCount => Math.Min(buttons.Count, itemConfig.numOptions);

        /// <summary>
        /// Makes the buttons' views, once.
        /// </summary>
        public void PreparePresent()
        {
            if (_buttonViews != null)
            {
                return;
            }
            _buttonViews = new List<EFMatPasatResponseItemView>();
            foreach (EFMatPasatResponseItemViewElements button in buttons)
            {
                var view = new EFMatPasatResponseItemView();
                view.SetElements(button);
                _buttonViews.Add(view);
            }
        }

        public void Present()
        {
            for (int i = 0; i < _buttonViews.Count; i++)
            {
                _buttonViews[i].SetConfig(new EFMatPasatResponseItemViewConfig { num = itemConfig.minSum + i, isActive = i < EnabledCount });
                layout.Place(buttons[i].transform, i);
                _buttonViews[i].Present();
            }
        }

        public void Dismiss()
        {
            _buttonViews.ForEach(view => view.Dismiss());
        }

        public void ShowEnabledStatus(bool enabled)
        {
            _buttonViews.ForEach(view => view.ShowEnabledStatus(enabled));
        }

        /// <summary>
        /// Marks the chosen button for the feedback's duration, then calls done; with no button
        /// chosen, only waits.
        /// </summary>
        public void PresentTrialFeedback(EFMatPasatFeedbackProperties properties, Action done)
        {
            int index = properties.selectedSum - itemConfig.minSum;
            if (index < 0 || index >= EnabledCount)
            {
                CoroutineUtility.RunFunctionAfterTime(properties.duration, done);
                return;
            }
            _buttonViews[index].PresentFeedback(properties.isCorrect ? Color.green : Color.red, properties.duration, _ => done());
        }
    }

    /// <summary>
    /// Places the answer buttons in rows of columns buttons, spacing apart.
    /// </summary>
    public class EFMatPasatResponseItemViewLayout : MonoBehaviour
    {
        public int columns = 6;
        public float spacing = 1.5f;

        public void Place(Transform item, int index)
        {
            item.localPosition = new Vector3(index % columns * spacing, -(index / columns) * spacing, 0f);
        }
    }
}
