/*
 * Tutorial task whose NextTrial returns the current trial, so the tutorial repeats the same trial
 * instead of moving on.
 */
using BGC.Core;
using BGC.TaskUtility;
using TaskPattern;
using EFMat;

namespace EFMatPasat
{
    public class EFMatPasatTutorialTask : EFMatTutorialTask
    {
        protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
        {
            UnityEngine.Debug.Log("[EFMatPasatTutorialTask] NextTrial\n");
            return currentTrial;
        }
    }
}
