using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// A stage of a battery, as a battery hands its stages on.
    /// </summary>
    public abstract class BatteryStageInfo : CommonPropertyGroup
    {
    }
}
