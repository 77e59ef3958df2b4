/*
 * Saves algorithm state to JSON and restores it, optionally restoring only the difficulty state.
 */
using LightJson;

namespace Algorithm.AdaptiveDifficultyAlgorithm
{
    public interface ISerializableAdaptiveDifficultyAlgorithm
    {
        JsonValue SerializeState();

        void DeserializeState(JsonValue json, bool difficultyStateOnly);
    }
}
