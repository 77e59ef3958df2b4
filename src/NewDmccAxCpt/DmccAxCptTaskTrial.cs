/*
 * The trial of the new cue-probe task, run by its trial sequence controller, and the config the
 * controller reads: the task's timing and the trial's item (for the answers a tutorial trial
 * takes as given).
 */
using NewJalvotia.Core;

namespace NewDmccAxCpt
{
    public class DmccAxCptTaskTrial : CoreTaskTrial { }

    public class DmccAxCptTaskTrialConfig : CoreTaskTrialConfig
    {
        public DmccAxCptTimingConfig timingConfig;
        public DmccAxCptDatasetItem item;
    }
}
