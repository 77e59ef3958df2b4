using BGC.Parameters;
using LightJson;

namespace Algorithm.AdaptiveDifficultyAlgorithm.BlockAccuracyAlgorithmRules
{
    /// <summary>
    /// Determines whether this <see cref="BlockAccuracyAlgorithm"/> should terminate.
    /// </summary>
    [PropertyGroupTitle("Termination Rule")]
    public interface ITerminationRule : IPropertyGroup
    {
        /// <summary>
        /// Receives the whole host algorithm rather than counts, so a rule can read any of its
        /// state.
        /// </summary>
        bool IsDone(BlockAccuracyAlgorithm hostAlgorithm);

        JsonValue SerializeState();

        /// <summary>
        /// Must accept the JSON that SerializeState returns.
        /// </summary>
        void DeserializeState(JsonValue json);
    }
}
