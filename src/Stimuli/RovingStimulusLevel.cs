/*
 * Gives a stimulus level that roves randomly within configured bounds and is drawn from the
 * inherited DoubleValue. The attributes set the defaults: Interval generation, bounds of 47 to 53
 * dB around a centre of 50, and a radius of 3.
 */
using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// Parameter that represents a randomly roving level of a presented stimulus.
	/// </summary>
	[EnumDropdownDisplay("GenerationFrequency", "Generation Frequency", (int)GenerationPhase.Interval, "GenFreq123")]
	[DoubleFieldDisplay("LowerBound", "Presentation Level Lower Bound", 47.0, -100, 200.0, "dB")]
	[DoubleFieldDisplay("UpperBound", "Presentation Level Upper Bound", 53.0, -100, 200.0, "dB")]
	[DoubleFieldDisplay("CentralValue", "Presentation Level Central Value", 50.0, -100, 200.0, "dB")]
	[DoubleFieldDisplay("RovingRadius", "Presentation Level Roving Radius", 3.0, 0, 200.0, "dB")]
	[DoubleFieldDisplay("RovingRadialFactor", "Presentation Level Roving Radial Factor", 2.0, 1, 100000.0, "")]
	public class RovingStimulusLevel : RandomizingDoubleProperty, IStimulusLevel
	{
		double IStimulusLevel.GetStimulusLevel()
		{
			// How often DoubleValue changes depends on the inherited randomizing behaviour and the
			// GenerationFrequency field.
			return DoubleValue;
		}

		bool IStimulusLevel.IsDichotic()
		{
			return false;
		}

		(double left, double right) IStimulusLevel.GetStimulusLevels()
		{
			// The per-channel pair is (NaN, NaN) here; callers reading a non-dichotic level get
			// the value from GetStimulusLevel instead.
			return (double.NaN, double.NaN);
		}
	}
}
