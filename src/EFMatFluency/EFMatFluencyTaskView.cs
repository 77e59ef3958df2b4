/*
 * The fluency task view shows its container when presented and owns the countdown timer that
 * bounds the whole task. The task asks it whether the timer has started and whether time remains,
 * to decide when to start the timer and when to abort.
 */
using UnityEngine;

using TaskPattern;
using EFMatCancellation;

namespace EFMatFluency
{
    public class EFMatFluencyTaskView : GeneralTaskView
    {
        private EFMatFluencyTaskViewElements _elements => Elements as EFMatFluencyTaskViewElements;
        private EFMatFluencyTaskViewConfig _config => Config as EFMatFluencyTaskViewConfig;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            return false;
        }

        /// <summary>
        /// When assessmentTimer is zero or less, the timer is hidden instead of started. Otherwise
        /// it is shown and started with that value.
        /// </summary>
        public void StartTimer()
        {
            if(_config.assessmentTimer <= 0)
            {//Do not use timer
                _elements.timer.gameObject.SetActive(false);
            }
            else
            {
                _elements.timer.gameObject.SetActive(true);
                _elements.timer.StartTimer(_config.assessmentTimer, null);
            }
        }

        public bool TimerHasBeenStarted()
        {
            return _elements.timer.HasBeenStarted;
        }

        public float GetTimerDuration()
        {
            return _config.assessmentTimer;
        }
        
        /// <summary>
        /// True only while time remains, so once the timer expires this reads false even though the
        /// timer was started.
        /// </summary>
        public bool TimerAlreadyRunning()
        {
            return _elements.timer.GetRemainingTime() > 0;
        }

        public void KillTimer()
        {
            _elements.timer.KillTimer();
        }
    }

    public class EFMatFluencyTaskViewConfig : ITaskViewConfig
    {
        public bool showTimer;
        /// <summary>
        /// Returned by GetTimerDuration. A value of zero or less turns the timer off.
        /// </summary>
        public int assessmentTimer;
    }

    public class EFMatFluencyTaskViewElements: MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public AssessmentTimer timer;
        public EFMatFluencyStimulusViewElements stimulusViewElements;
        public EFMatFluencyResponseViewElements responseViewElements;
    }
}
