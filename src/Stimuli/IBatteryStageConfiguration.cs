using BGC.Parameters;
using Stimuli;

namespace Stimuli
{
    /// <summary>
    /// Retrieves the information needed to load and run a battery stage.
    /// </summary>
    [PropertyGroupTitle("Battery Stage Type", "BatteryStageType")]
    [PropertyGroupInfo("The type of battery stage to configure.")]
    public interface IBatteryStageConfiguration : IPropertyGroup
    {
        /// <summary>
        /// Name that identifies which battery stage to load and run.
        /// </summary>
        string BatteryStageName { get; }
    }
}
