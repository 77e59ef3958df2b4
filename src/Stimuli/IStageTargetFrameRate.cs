using BGC.Parameters;
using Stimuli;
using UnityEngine;

namespace Stimuli
{
    /// <summary>
    ///     A stage that grants the ability to determine and set the target frame rate
    ///     the application shall adhere to.
    /// </summary>
    [PropertyGroupTitle("Target Frame Rate", "")]
    public interface IStageTargetFrameRate : IPropertyGroup
    {
        /// <summary>
        /// An int, so fractional frame rates cannot be requested.
        /// </summary>
        int TargetFrameRate { get; }
    }
}
