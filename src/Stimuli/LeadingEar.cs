/*
 * Supplies which ear leads, as an AudioChannel: the left and right choices are fixed, and the two
 * random variants draw a channel. The random variants cache a channel that InitiatePhase refreshes
 * at the start of each phase, and Channel() reads through the AudioChannel property. In the shown
 * code, the two random classes differ only in the list of choices that their GenerationFrequency
 * dropdown names.
 */
using BGC.Audio;
using BGC.Parameters;
using UnityEngine;

namespace Stimuli
{
	[PropertyChoiceTitle("Left")]
	public class LeftLeadingEar : StimulusPropertyGroup, ILeadingEar
	{
		AudioChannel ILeadingEar.Channel()
		{
			return AudioChannel.Left;
		}
	}

	[PropertyChoiceTitle("Right")]
	public class RightLeadingEar : StimulusPropertyGroup, ILeadingEar
	{
		AudioChannel ILeadingEar.Channel()
		{
			return AudioChannel.Right;
		}
	}

	[PropertyChoiceTitle("Random")]
	[EnumDropdownDisplay("GenerationFrequency", "Generation Frequency", (int)GenerationPhase.Trial, "GenFreq0123")]
	public class RandomLeadingEar : RandomizingStimulusPropertyGroup, ILeadingEar
	{
		[DisplayInputField("GenerationFrequency")]
		public GenerationPhase GenerationFrequency { get; set; }

		private AudioChannel _audioChannel;

		/// <summary>
		/// With Instance frequency, every read draws a new channel. With any other frequency, reads
		/// return the value cached by InitiatePhase, so two reads within one trial agree when the
		/// frequency is Trial.
		/// </summary>
		private AudioChannel AudioChannel
		{
			get
			{
				switch (GenerationFrequency)
				{
					case GenerationPhase.Instance:
						return GetRandomValue();
					case GenerationPhase.Interval:
					case GenerationPhase.Trial:
					case GenerationPhase.Task:
						return _audioChannel;
					default:
						Debug.LogError(string.Format("Unexpected GenerationPhase: {0}", GenerationFrequency));
						return _audioChannel;
				}
			}
		}

		private AudioChannel GetRandomValue()
		{
			// The integer returned by Randomizer.Next(0, 2) is cast straight to AudioChannel, so
			// the result is whichever enum members have those underlying values.
			return (AudioChannel)Randomizer.Next(0, 2);
		}

		#region ParameterStore overrides

		/// <summary>
		/// A Task phase always redraws, which ensures the cache is set before the first read.
		/// Interval and Trial phases redraw only when they match GenerationFrequency: with Trial
		/// frequency, Interval starts leave the channel unchanged. An Instance phase does nothing,
		/// because the getter draws on every read.
		/// </summary>
		public override void InitiatePhase(GenerationPhase phase)
		{
			switch (phase)
			{
				case GenerationPhase.Task:
					_audioChannel = GetRandomValue();
					break;
				case GenerationPhase.Interval:
				case GenerationPhase.Trial:
					// A phase that does not match the chosen frequency keeps the previous channel.
					if (phase != GenerationFrequency) break;
					_audioChannel = GetRandomValue();
					break;
				case GenerationPhase.Instance:
					break;
				default:
					Debug.LogError(string.Format("Unexpected GenerationPhase: {0}", phase));
					break;
			}
		}
		#endregion

		#region ILeadingEar implementation

		AudioChannel ILeadingEar.Channel()
		{
			return AudioChannel;
		}
		#endregion
	}

	/// <summary>
	/// This class shares its display title with RandomLeadingEar but names a different list of
	/// frequency choices; its logic is the same as RandomLeadingEar's.
	/// </summary>
	[PropertyChoiceTitle("Random")]
	[EnumDropdownDisplay("GenerationFrequency", "Generation Frequency", (int)GenerationPhase.Trial, "GenFreq123")]
	public class ReducedRandomLeadingEar : RandomizingStimulusPropertyGroup, ILeadingEar
	{
		[DisplayInputField("GenerationFrequency")]
		public GenerationPhase GenerationFrequency { get; set; }

		private AudioChannel _audioChannel;

		private AudioChannel AudioChannel
		{
			get
			{
				switch (GenerationFrequency)
				{
					case GenerationPhase.Instance:
						return GetRandomValue();
					case GenerationPhase.Interval:
					case GenerationPhase.Trial:
					case GenerationPhase.Task:
						return _audioChannel;
					default:
						Debug.LogError(string.Format("Unexpected GenerationPhase: {0}", GenerationFrequency));
						return _audioChannel;
				}
			}
		}

		private AudioChannel GetRandomValue()
		{
			return (AudioChannel)Randomizer.Next(0, 2);
		}

		#region ParameterStore overrides

		public override void InitiatePhase(GenerationPhase phase)
		{
			switch (phase)
			{
				case GenerationPhase.Task:
					_audioChannel = GetRandomValue();
					break;
				case GenerationPhase.Interval:
				case GenerationPhase.Trial:
					if (phase != GenerationFrequency) break;
					_audioChannel = GetRandomValue();
					break;
				case GenerationPhase.Instance:
					break;
				default:
					Debug.LogError(string.Format("Unexpected GenerationPhase: {0}", phase));
					break;
			}
		}
		#endregion

		#region ILeadingEar implementation

		AudioChannel ILeadingEar.Channel()
		{
			return AudioChannel;
		}
		#endregion
	}
}
