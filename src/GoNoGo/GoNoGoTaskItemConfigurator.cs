/*
 * Chooses each trial's content. Configure stores the dataset, then each UpdateConfiguration call
 * passes the previous trial result to the dataset, which returns the next item. The item and its
 * correct properties are copied onto one view config, which is created on first use and reused, so
 * anything holding that object sees the newest trial. Configure must run first, since
 * UpdateConfiguration reads Config.Dataset.
 */
using BGC.Scripting;
using BGC.Scripting.Task;
using BGC.Utility;
using _Tasks._EFMat.Shared.GTP;
using PolyRules;
using TaskPattern;
using UnityEngine;

namespace GoNoGo
{
    #region ConfiguratorConfig
    public class GoNoGoTaskItemConfiguratorConfig : ITaskItemConfiguratorConfig
    {
        public GoNoGoTaskDataset Dataset { get; set; }
    }
    #endregion

    public class GoNoGoTaskItemConfigurator : ITaskItemConfigurator
    {
        public GoNoGoTaskViewItemConfig ViewItemConfig { get; protected set; }
        public GoNoGoTaskDatasetItem CurrentTrial { get; private set; }
        private GoNoGoTaskItemConfiguratorConfig Config { get; set; }

        #region ITaskItemConfigurator
        public ITaskItemConfigurator Configure(ITaskItemConfiguratorConfig config)
        {
            Config = GtpHelper.CastToConcreteType<GoNoGoTaskItemConfiguratorConfig>(config);
            return this;
        }

        public void UpdateConfiguration(ITaskItemConfiguratorParams configuratorParams)
        {
            // This is a direct cast, so a params object of any other type throws
            // InvalidCastException.
            var paramsCfg = (GoNoGoTaskItemConfiguratorParams)configuratorParams;
            CurrentTrial = Config.Dataset.NextTrial(paramsCfg.TrialResult);

            // When the dataset returns null, CurrentTrial is null and ViewItemConfig keeps the
            // previous trial's values.
            if (CurrentTrial == null) // out of dataset .. early exit
                return;
            if(ViewItemConfig == null)
                ViewItemConfig = new GoNoGoTaskViewItemConfig();
            ViewItemConfig.Trial = CurrentTrial;
            ViewItemConfig.CorrectProperties = CurrentTrial.CorrectProperties;
        }

        #endregion ITaskItemConfigurator
    }

    #region ConfiguratorParams
    public class GoNoGoTaskItemConfiguratorParams : ITaskItemConfiguratorParams
    {
        public GoNoGoTaskTrialResult TrialResult { get; private set; }

        public GoNoGoTaskItemConfiguratorParams(GoNoGoTaskTrialResult trialResult)
        {
            TrialResult = trialResult;
        }
    }
    #endregion
}
