using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    ///     A normalized block behavior option for matrix reasoning tasks.
    /// </summary>
    [PropertyGroupTitle("Block Behavior", "")]
    public interface IMatrixReasoningBlockBehavior : IPropertyGroup
    {
        bool IsBlockBased { get; }

        /// <summary>
        /// Size of the block at blockIndex given trialCount total trials. Meaningful when
        /// IsBlockBased is true.
        /// </summary>
        int GetBlockSize(int blockIndex, int trialCount);

        IMatrixReasoningBlockTimeLimit GetBlockTimeLimit();
    }
}
