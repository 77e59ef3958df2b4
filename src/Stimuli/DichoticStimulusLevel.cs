/*
 * Produces separate left and right levels by choosing a louder-ear level, deriving the softer-ear
 * level from it, and placing the two according to which ear leads. Each of the three parts is a
 * selectable strategy listed in its AppendSelection attribute.
 */
using BGC.Audio;
using BGC.Parameters;
using Stimuli.Transforms;
using UnityEngine;

namespace Stimuli
{
	/// <summary>
	/// Parameter that represents separate levels for the louder and the softer ear.
	/// </summary>
	[PropertyChoiceTitle("Dichotic Level")]
	public class DichoticStimulusLevel : StimulusPropertyGroup, IStimulusLevel
	{
		[AppendSelection(typeof(LeftLeadingEar), typeof(RightLeadingEar), typeof(RandomLeadingEar))]
		[PropertyGroupTitle("Louder Ear")]
		public ILeadingEar LeadingEar { get; set; }

		[AppendSelection(typeof(FixedLouderEarLevel), typeof(RovingLouderEarLevel), typeof(ControlledLouderEarLevel))]
		public ILouderEarLevel LouderEarLevel { get; set; }

		[AppendSelection(typeof(RatioSofterEarLevel), typeof(FixedSofterEarLevel), typeof(DisabledSofterEarLevel), typeof(RovingSofterEarLevel), typeof(ControlledSofterEarLevel))]
		public ISofterEarLevel SofterEarLevel { get; set; }

		double IStimulusLevel.GetStimulusLevel()
		{
			// There is no single level here; IsDichotic returns true, and the per-channel pair
			// from GetStimulusLevels carries the levels.
			return double.NaN;
		}

		bool IStimulusLevel.IsDichotic()
		{
			return true;
		}

		(double left, double right) IStimulusLevel.GetStimulusLevels()
		{
			double louderLevel = LouderEarLevel.GetLevel();
			// The louder level must be read first because the softer-ear strategy takes it as
			// input. For example, a ratio or fixed strategy receives 60 here.
			double softerLevel = SofterEarLevel.GetLevel(louderLevel);
			AudioChannel channel = LeadingEar.Channel();

			// Left puts the louder level on the left, (louder, softer), and Right mirrors it. Both
			// or any other value logs an error and returns the louder level on both channels.
			switch (channel)
			{
				case AudioChannel.Left:
					return (louderLevel, softerLevel);
				case AudioChannel.Right:
					return (softerLevel, louderLevel);
				case AudioChannel.Both:
				default:
					Debug.LogError(string.Format("Unexpected AudioChannel: {0}", channel));
					return (louderLevel, louderLevel);
			}
		}
	}
}
