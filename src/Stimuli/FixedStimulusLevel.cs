using BGC.Parameters;

namespace Stimuli
{
	/// <summary>
	/// Parameter that represents a fixed level of a presented stimulus.
	/// </summary>
	[DoubleFieldDisplay("Value", "Presentation Level", 50.0, -100, 200.0, "dB")]
	public class FixedStimulusLevel : SimpleValueStore<double>, IStimulusLevel
	{
		double IStimulusLevel.GetStimulusLevel()
		{
			return Value;
		}

		bool IStimulusLevel.IsDichotic()
		{
			return false;
		}

		(double left, double right) IStimulusLevel.GetStimulusLevels()
		{
			// The same fixed value goes to both ears.
			double level = Value;
			return (level, level);
		}
	}
}
