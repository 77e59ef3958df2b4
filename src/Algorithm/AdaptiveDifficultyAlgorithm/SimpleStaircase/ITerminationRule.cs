using BGC.Parameters;
using LightJson;

namespace Algorithm.AdaptiveDifficultyAlgorithm.SimpleStaircase
{
    /// <summary>
    /// Determines whether this <see cref="SimpleStaircaseAlgorithm"/> should terminate.
    /// </summary>
    [PropertyGroupTitle("Termination Rule")]
    public interface ITerminationRule : IPropertyGroup
    {
        /// <summary>
        /// Receives plain counts. This type is distinct from the other algorithms' ITerminationRule
        /// types.
        /// </summary>
        bool IsDone(int trials, int reversals);

        JsonValue SerializeState();

        void DeserializeState(JsonValue json);
    }
}
