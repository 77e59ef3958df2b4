/*
 * Declares the per-trial feedback flags for collectible and navigation results, and the scene
 * references (timing config, container, correct and incorrect markers) that a feedback view uses
 * to show them.
 */
using TaskPattern;
using UnityEngine;


namespace GoNoGo
{
    public class GoNoGoTaskFeedbackProperties : ITaskTrialFeedbackProperties
    {
        /// <summary>
        /// Every flag starts false, so a fresh instance reports neither kind of result until it is
        /// filled in.
        /// </summary>
        public bool HasCollectibleResult = false;
        public bool CollectibleCorrect = false;
        public bool HasNavResult = false;
        public bool NavCorrect = false;
        public bool ShouldCollect = false;
    }

    public class GoNoGoTaskFeedbackViewElements : MonoBehaviour, ITaskViewElements
    {
        public GoNoGoTaskTimingConfig timingConfig;
        public Transform container;
        public Transform correct;
        public Transform incorrect;
    }
}
