/*
 * Time Constraint property group exposing CanEnd and MustEnd flags, an Initialize call, and state
 * that round-trips through JSON.
 */
using BGC.Parameters;
using LightJson;

namespace Algorithm.AlgorithmTimeConstraints
{
    [PropertyGroupTitle("Time Constraint")]
    public interface IAlgorithimTimeConstraints : IPropertyGroup
    {
        bool CanEnd { get; }
        bool MustEnd { get; }

        void Initialize();

        JsonValue SerializeState();

        void DeserializeState(JsonValue json);
    }
}
