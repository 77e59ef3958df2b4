/*
 * The bases of a comparison trial's views. The stimulus view shows the two items; the response
 * view takes the tap on one of them and shows the confirm button while the task waits for one,
 * and records when the response came.
 */
using TaskPattern;
using UnityEngine;

namespace EFMatComparison
{
    public class EFMatComparisonStimulusView : GeneralTaskView
    {
    }

    public class EFMatComparisonStimulusViewConfig : ITaskViewConfig
    {
        public EFMatComparisonTimingConfig timingConfig;
    }

    public class EFMatComparisonStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
    }

    public class EFMatComparisonResponseView : GeneralTaskResponseView
    {
        private double _responseTime;

        protected EFMatComparisonResponseViewConfig _config => Config as EFMatComparisonResponseViewConfig;
        private EFMatComparisonResponseViewElements _elements => Elements as EFMatComparisonResponseViewElements;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            _elements.button.gameObject.SetActive(_config.useSubmit);
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        protected override void TappedButton(int index)
        {
            _responseTime = Time.timeAsDouble;
            base.TappedButton(index);
        }

        /// <summary>
        /// When the response was given, on the responder's clock.
        /// </summary>
        public double GetResponseTime()
        {
            return _responseTime;
        }
    }

    public class EFMatComparisonResponseViewConfig : ITaskViewConfig
    {
        public bool useSubmit;
    }

    /// <summary>
    /// The container of the response items and the confirm button.
    /// </summary>
    public class EFMatComparisonResponseViewElements : GeneralTaskResponseViewElements
    {
    }
}
