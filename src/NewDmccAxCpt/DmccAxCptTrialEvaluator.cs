/*
 * Scores cue and probe answers by exact match of the chosen index; for example, choosing 1 when
 * correct is 1 returns true.
 */
using NewJalvotia;

namespace NewDmccAxCpt
{
    public class DmccAxCptTrialEvaluator : TaskPattern.ITrialEvaluator
    {

        public bool EvaluateCue(DmccAxCptDatasetItem trialConfig, int selectedIndex)
        {
            return selectedIndex == trialConfig.cueCorrectResponse;
        }

        public bool EvaluateProbe(DmccAxCptDatasetItem trialConfig, int selectedIndex)
        {
            return selectedIndex == trialConfig.correct;
        }
    }
}
