/*
 * Defines how the target swipe direction is chosen: either a fixed direction picked in a dropdown,
 * or a random direction drawn from one axis. The random variant caches a direction that
 * InitiatePhase refreshes, and GetTargetSwipeDirection reads it through the Direction property.
 * The static choice methods supply dropdown entries, and the dropdown attributes refer to them by
 * name.
 */
using System;
using System.Collections.Generic;
using BGC.Parameters;
using UnityEngine;

namespace Stimuli
{
	/// <summary>
	/// Parameter that represents the direction of the target swipe.
	/// </summary>
	[PropertyChoiceTitle("Fixed")]
	[EnumDropdownDisplay("TargetDirection", "Target Direction", (int)SwipeTargetDirection.Right, "TargetDirectionChoices")]
	public class FixedSwipeDirection : StimulusPropertyGroup, ISwipeTargetDirection
	{
		[DisplayInputField("TargetDirection")]
		public SwipeTargetDirection SwipeDirection { get; set; }

		/// <summary>
		/// The EnumDropdownDisplay attribute above names this method, and its ValueNamePair list
		/// fills that dropdown, starting with Right, the default.
		/// </summary>
		public static List<ValueNamePair> TargetDirectionChoices()
		{
			return new List<ValueNamePair>
			{
				new ValueNamePair((int) SwipeTargetDirection.Right, SwipeTargetDirection.Right.ToDisplayName()),
				new ValueNamePair((int) SwipeTargetDirection.Left, SwipeTargetDirection.Left.ToDisplayName()),
				new ValueNamePair((int) SwipeTargetDirection.Up, SwipeTargetDirection.Up.ToDisplayName()),
				new ValueNamePair((int) SwipeTargetDirection.Down, SwipeTargetDirection.Down.ToDisplayName())
			};
		}

		#region ISwipeTargetDirection implementation

		SwipeTargetDirection ISwipeTargetDirection.GetTargetSwipeDirection()
		{
			return SwipeDirection;
		}
		#endregion
	}
	
	/// <summary>
	/// Parameter that represents the direction of the target swipe.
	/// </summary>
	[PropertyChoiceTitle("Random")]
	[EnumDropdownDisplay("GenerationFrequency", "Generation Frequency", (int)GenerationPhase.Task, "GenFreqBlock123")]
	[EnumDropdownDisplay("Orientation", "Orientation", (int)SwipeOrientation.LeftRight, "OrientationChoices")]
	public class RandomSwipeDirection : RandomizingStimulusPropertyGroup, ISwipeTargetDirection
	{
		[DisplayInputField("GenerationFrequency")]
		public GenerationPhase GenerationFrequency { get; set; }
		
		[DisplayInputField("Orientation")]
		public SwipeOrientation Orientation { get; set; }

		private SwipeTargetDirection _direction;

		/// <summary>
		/// With Interval frequency, every read draws a new direction and the cached value is not
		/// used. Trial and Task return the value cached by InitiatePhase.
		/// </summary>
		private SwipeTargetDirection Direction
		{
			get
			{
				switch (GenerationFrequency)
				{
					case GenerationPhase.Interval:
						return GetRandomValue();
					case GenerationPhase.Trial:
					case GenerationPhase.Task:
						return _direction;
					// An Instance frequency is handled the same way as any unknown value: it logs
					// an error and returns the cached direction.
					case GenerationPhase.Instance:
					default:
						Debug.LogError(string.Format("Unexpected GenerationPhase value: {0}", GenerationFrequency));
						return _direction;
				}
			}
		}

		/// <summary>
		/// The Orientation setting limits the draw to one axis, with even odds: LeftRight gives
		/// Left when NextDouble is below 0.5, and Right otherwise. An unknown orientation logs an
		/// error and returns Left.
		/// </summary>
		private SwipeTargetDirection GetRandomValue()
		{
			switch (Orientation)
			{
				case SwipeOrientation.UpDown:
					return Randomizer.NextDouble() < 0.5 ? SwipeTargetDirection.Up : SwipeTargetDirection.Down;
				case SwipeOrientation.LeftRight:
					return Randomizer.NextDouble() < 0.5 ? SwipeTargetDirection.Left : SwipeTargetDirection.Right;
				default:
					Debug.LogError(string.Format("Unexpected SwipeOrientation: {0}", Orientation));
					return SwipeTargetDirection.Left;
			}
		}

		#region ParameterStore overrides

		/// <summary>
		/// A Task phase always redraws, so the cache holds a direction from the start. A Trial
		/// phase redraws only when GenerationFrequency is Trial. Interval and Instance phases are
		/// ignored, because the Interval case draws on read.
		/// </summary>
		public override void InitiatePhase(GenerationPhase phase)
		{
			switch (phase)
			{
				case GenerationPhase.Trial:
					if (phase != GenerationFrequency) break;
					_direction = GetRandomValue();
					break;
				case GenerationPhase.Task:
					_direction = GetRandomValue();
					break;
				case GenerationPhase.Instance:
				case GenerationPhase.Interval:
					break;
				default:
					Debug.LogError(string.Format("Unexpected GenerationPhase value: {0}", phase));
					break;
			}
		}
		#endregion

		/// <summary>
		/// The Orientation dropdown names this method, and its ValueNamePair list supplies that
		/// dropdown's entries, starting with LeftRight, the default.
		/// </summary>
		public static List<ValueNamePair> OrientationChoices()
		{
			return new List<ValueNamePair>
			{
				new ValueNamePair((int) SwipeOrientation.LeftRight,
					SwipeOrientation.LeftRight.ToDisplayName()),
				new ValueNamePair((int) SwipeOrientation.UpDown, SwipeOrientation.UpDown.ToDisplayName())
			};
		}
		#region ISwipeTargetDirection implementation

		SwipeTargetDirection ISwipeTargetDirection.GetTargetSwipeDirection()
		{
			return Direction;
		}
		#endregion
	}
}
