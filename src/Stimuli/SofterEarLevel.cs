using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// The softer ear a set number of dB below the louder ear.
	/// </summary>
	[DoubleFieldDisplay("Value", "Level Ratio", 10.0, 0.0, 200.0, "dB")]
	public class RatioSofterEarLevel : SimpleValueStore<double>, ISofterEarLevel
	{
		double ISofterEarLevel.GetLevel(double louderLevel) => louderLevel - Value;
	}

	/// <summary>
	/// A fixed level of the softer ear.
	/// </summary>
	[DoubleFieldDisplay("Value", "Softer Ear Level", 40.0, -100, 200.0, "dB")]
	public class FixedSofterEarLevel : SimpleValueStore<double>, ISofterEarLevel
	{
		double ISofterEarLevel.GetLevel(double louderLevel) => Value;
	}

	/// <summary>
	/// No sound in the softer ear: an infinitely low level.
	/// </summary>
	public class DisabledSofterEarLevel : StimulusPropertyGroup, ISofterEarLevel
	{
		double ISofterEarLevel.GetLevel(double louderLevel) => double.NegativeInfinity;
	}

	/// <summary>
	/// A randomly roving level of the softer ear.
	/// </summary>
	[EnumDropdownDisplay("GenerationFrequency", "Generation Frequency", (int)GenerationPhase.Interval, "GenFreq123")]
	[DoubleFieldDisplay("LowerBound", "Softer Ear Level Lower Bound", 37.0, -100, 200.0, "dB")]
	[DoubleFieldDisplay("UpperBound", "Softer Ear Level Upper Bound", 43.0, -100, 200.0, "dB")]
	public class RovingSofterEarLevel : RandomizingDoubleProperty, ISofterEarLevel
	{
		double ISofterEarLevel.GetLevel(double louderLevel) => DoubleValue;
	}

	/// <summary>
	/// A level of the softer ear that an adaptive algorithm may control.
	/// </summary>
	[DoubleFieldDisplay("BaseValue", "Base Softer Ear Level", 40.0, -100, 200.0, "dB")]
	[DoubleFieldDisplay("Min", "Minimum Softer Ear Level", -20.0, -100, 200.0, "dB")]
	[DoubleFieldDisplay("Max", "Maximum Softer Ear Level", 90.0, -100, 200.0, "dB")]
	public class ControlledSofterEarLevel : ControlledSimpleDoubleProperty, ISofterEarLevel
	{
		double ISofterEarLevel.GetLevel(double louderLevel) => GetValue();
	}
}
