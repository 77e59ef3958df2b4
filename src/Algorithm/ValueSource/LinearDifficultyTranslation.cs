using BGC.Parameters;

namespace Algorithm.ValueSource
{
    /// <summary>
    /// Maps difficulty d to StartValue + StepSize * (d - 1): difficulty 1 gives StartValue, and
    /// each level up adds StepSize (a negative step makes the value fall as the task gets harder).
    /// </summary>
    [PropertyChoiceTitle("Linear", "LinearDifficultyTranslation")]
    [DoubleFieldDisplay("StartValue", "Value At Difficulty 1", 1.0)]
    [DoubleFieldDisplay("StepSize", "Step Per Level", 1.0)]
    public class LinearDifficultyTranslation : CommonPropertyGroup, IDifficultyTranslation
    {
        [DisplayInputField("StartValue")]
        public double StartValue { get; set; }
        [DisplayInputField("StepSize")]
        public double StepSize { get; set; }

        public void Initialize()
        {
        }

        public double GetValue(int difficulty) => StartValue + StepSize * (difficulty - 1);
    }
}
