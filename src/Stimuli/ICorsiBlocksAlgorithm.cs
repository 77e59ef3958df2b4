using BGC.Parameters;
using Stimuli;
using UnityEngine;

namespace Stimuli
{
    /// <summary>
    /// Defines how the Corsi Blocks Task is concluded.
    /// </summary>
    [PropertyGroupTitle("Algorithm", "Algorithm")]
    [PropertyGroupInfo("Which algorithm to use for stopping the task.")]
    public interface ICorsiBlocksAlgorithm : IPropertyGroup
    {
        /// <summary>
        /// Validates whether the option is a valid input to the algorithm.
        /// </summary>
        /// <returns>whether the option is valid</returns>
        bool IsValidInput();
    }
}
