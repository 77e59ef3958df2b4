using BGC.Parameters;
using Stimuli;

namespace CoreTutorial
{
    public class CoreTutorialTaskConfig
    {
        /// <summary>
        /// The tutorial a stage runs. The stage's list gives each its number; a tutorial other
        /// than None is kept by that number.
        /// </summary>
        public enum TutorialID
        {
            None = 0
        }
    }

    /// <summary>
    /// No global tutorial configuration.
    /// </summary>
    [PropertyChoiceTitle("None", "CoreTutorialEmptyConfigurationOptions")]
    public class CoreTutorialEmptyConfigurationOptions : CommonPropertyGroup, IBatteryStageConfiguration
    {
        public string BatteryStageName => "CoreTutorial";
    }

    /// <summary>
    /// The tutorials' configuration for the whole battery, with nothing to set yet.
    /// </summary>
    [PropertyChoiceTitle("Core Tutorial Options", "CoreTutorialConfigurationOptions")]
    public class CoreTutorialConfigurationOptions : CommonPropertyGroup, IBatteryStageConfiguration
    {
        public string BatteryStageName => "CoreTutorial";
    }
}
