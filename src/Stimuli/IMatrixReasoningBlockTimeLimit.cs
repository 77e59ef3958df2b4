using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    ///     A normalized block time limit option for matrix reasoning tasks.
    /// </summary>
    [PropertyGroupTitle("Block Time Limit", "")]
    public interface IMatrixReasoningBlockTimeLimit : IPropertyGroup
    {
        /// <summary>
        /// Both values are whole seconds and can differ per block index.
        /// </summary>
        int GetBlockSubmitDelaySeconds(int blockIndex);

        int GetBlockTimeLimitSeconds(int blockIndex);
    }
}
