using BGC.Parameters;
using LightJson;

namespace Algorithm.AlgorithmTimeConstraints
{
    /// <summary>
    /// Puts no limit on time: the run can always end and never must.
    /// </summary>
    [PropertyChoiceTitle("No Time Constraint", "NoTimeConstraint")]
    public class AlgorithmNoTimeConstraint : CommonPropertyGroup, IAlgorithimTimeConstraints
    {
        public bool CanEnd => true;

        public bool MustEnd => false;

        public void Initialize()
        {
        }

        public JsonValue SerializeState() => JsonValue.Null;

        public void DeserializeState(JsonValue json)
        {
        }
    }
}
