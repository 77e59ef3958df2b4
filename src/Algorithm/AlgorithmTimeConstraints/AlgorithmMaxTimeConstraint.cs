using BGC.Parameters;
using LightJson;
using UnityEngine;

namespace Algorithm.AlgorithmTimeConstraints
{
    /// <summary>
    /// Limits a run to MaxTime seconds from Initialize: the run can always end, and must once the
    /// time is up. The saved state is the time already spent, so a restored run keeps its clock.
    /// </summary>
    [PropertyChoiceTitle("Max Time Constraint", "MaxTimeConstraint")]
    [DoubleFieldDisplay("MaxTime", "Max Time", 300.0, 0.0, double.MaxValue, "s")]
    public class AlgorithmMaxTimeConstraint : CommonPropertyGroup, IAlgorithimTimeConstraints
    {
        [DisplayInputField("MaxTime")]
        public double MaxTime { get; set; }

        private double _startTime;

        public bool CanEnd => true;

        public bool MustEnd => Time.time - _startTime >= MaxTime;

        public void Initialize()
        {
            _startTime = Time.time;
        }

        public JsonValue SerializeState() => Time.time - _startTime;

        public void DeserializeState(JsonValue json)
        {
            _startTime = Time.time - json.AsNumber;
        }
    }
}
