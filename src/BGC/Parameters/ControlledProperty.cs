using System;

namespace BGC.Parameters
{
    /// <summary>
    /// A stimulus value an adaptive algorithm may control, within [Min, Max]. No algorithm of the
    /// program takes control of one, so it holds its uncontrolled value, BaseValue; the steps such
    /// an algorithm takes (ConvergenceValue, BaseMajorFactor, StepsToMajorFactor, BaseStepSize)
    /// are kept for the stage file.
    /// </summary>
    public abstract class ControlledSimpleDoubleProperty : StimulusPropertyGroup
    {
        [DisplayInputField("BaseValue")]
        public double BaseValue { get; set; }
        [DisplayInputField("Min")]
        public double Min { get; set; }
        [DisplayInputField("Max")]
        public double Max { get; set; }
        [DisplayInputField("ConvergenceValue")]
        public double ConvergenceValue { get; set; }
        [DisplayInputField("BaseMajorFactor")]
        public double BaseMajorFactor { get; set; }
        [DisplayInputField("StepsToMajorFactor")]
        public double StepsToMajorFactor { get; set; }
        [DisplayInputField("BaseStepSize")]
        public double BaseStepSize { get; set; }

        public double GetValue() => Math.Max(Min, Math.Min(Max, BaseValue));
    }

    /// <summary>
    /// The whole-number <see cref="ControlledSimpleDoubleProperty"/>.
    /// </summary>
    public abstract class ControlledSimpleIntProperty : StimulusPropertyGroup
    {
        [DisplayInputField("BaseValue")]
        public int BaseValue { get; set; }
        [DisplayInputField("Min")]
        public int Min { get; set; }
        [DisplayInputField("Max")]
        public int Max { get; set; }

        public int GetValue() => Math.Max(Min, Math.Min(Max, BaseValue));
    }

    /// <summary>
    /// A text value (a file name...) for the standard and the target of a trial; an adaptive
    /// algorithm may control the target. No algorithm of the program takes control of one, so
    /// both are StandardValue.
    /// </summary>
    public abstract class ControlledStringProperty : StimulusPropertyGroup
    {
        [DisplayInputField("StandardValue")]
        public string StandardValue { get; set; }

        public string GetValue(bool target) => StandardValue;
    }
}
