/*
 * Scene references for the task view; AddProgressbar binds progressBarElements to the bar it
 * creates.
 */
using UnityEngine;
using UnityEngine.Serialization;
using TaskPattern;

namespace EFMatNumberLine
{
    public class EFMatNumberLineTaskViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;

        public EFMatNumberLineStimulusViewElements stimulusViewElements;
        public EFMatNumberLineResponseViewElements responseViewElements;
        public EFMatNumberLineProgressBarViewElements progressBarElements;

        public EFMat.EFMatRemedialSplashViewElements remedialSplashViewElements;
    }
}
