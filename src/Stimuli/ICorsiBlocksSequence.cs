using BGC.Parameters;
using Stimuli;
using UnityEngine;

namespace Stimuli
{
    /// <summary>
    /// Defines a particular sequence of numbers to be played in the Corsi Blocks Task.
    /// </summary>
    [PropertyGroupTitle("Sequence Type", "Sequence")]
    [PropertyGroupInfo("Which sequence to use for the order in which blocks appear. Blocks are " +
        "ordered from lowest to highest. Blocks are 10, 11, and 12 are represented by ABC. Custom " +
        "sequences override the default ones. If no custom sequence is provided for a length, it " +
        "will use the default instead. Please write as a comma separated list.")]
    public interface ICorsiBlocksSequence : IPropertyGroup
    {
        /// <summary>
        /// Validates whether the option is a valid input to the algorithm.
        /// </summary>
        /// <returns>whether the option is valid</returns>
        bool IsValidSequenceList();
    }
}
