/*
 * Progress bar view: presenting it shows the container and resets the slider to 0. UpdateProgress
 * moves the slider without firing its change event.
 */
using UnityEngine;
using TaskPattern;

namespace EFMatNumberLine
{
    public class EFMatNumberLineProgressBar : GeneralTaskView
    {
        private EFMatNumberLineProgressBarViewElements _elements =>
            Elements as EFMatNumberLineProgressBarViewElements;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            UpdateProgress(0);
            return false;
        }

        public void UpdateProgress(float value)
        {
            _elements.slider.SetValueWithoutNotify(value);
        }
    }

    public class EFMatNumberLineProgressBarConfig : ITaskConfig
    {
    }
}
