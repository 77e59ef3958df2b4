using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// A fixed level of the louder ear.
	/// </summary>
	[DoubleFieldDisplay("Value", "Louder Ear Level", 50.0, -100, 200.0, "dB")]
	public class FixedLouderEarLevel : SimpleValueStore<double>, ILouderEarLevel
	{
		double ILouderEarLevel.GetLevel() => Value;
	}

	/// <summary>
	/// A randomly roving level of the louder ear.
	/// </summary>
	[EnumDropdownDisplay("GenerationFrequency", "Generation Frequency", (int)GenerationPhase.Interval, "GenFreq123")]
	[DoubleFieldDisplay("LowerBound", "Louder Ear Level Lower Bound", 47.0, -100, 200.0, "dB")]
	[DoubleFieldDisplay("UpperBound", "Louder Ear Level Upper Bound", 53.0, -100, 200.0, "dB")]
	public class RovingLouderEarLevel : RandomizingDoubleProperty, ILouderEarLevel
	{
		double ILouderEarLevel.GetLevel() => DoubleValue;
	}

	/// <summary>
	/// A level of the louder ear that an adaptive algorithm may control.
	/// </summary>
	[DoubleFieldDisplay("BaseValue", "Base Louder Ear Level", 50.0, -100, 200.0, "dB")]
	[DoubleFieldDisplay("Min", "Minimum Louder Ear Level", -20.0, -100, 200.0, "dB")]
	[DoubleFieldDisplay("Max", "Maximum Louder Ear Level", 90.0, -100, 200.0, "dB")]
	public class ControlledLouderEarLevel : ControlledSimpleDoubleProperty, ILouderEarLevel
	{
		double ILouderEarLevel.GetLevel() => GetValue();
	}
}
