using UnityEngine;

namespace DmccCuedTaskSwitching
{
	/// <summary>
	/// The task's stimulus asset: the colours that the trial data names for its cues and probes.
	/// The builders hand the first of the controller's sets to the item configurator.
	/// </summary>
	public class DmccCuedTaskSwitchingStimulusSet : ScriptableObject
	{
		[System.Serializable]
		public class KeyedColors : KDictionary<string, Color> { }

		public KeyedColors colors;

		public Color GetNamedColor(string colorName)
		{
			return colors[colorName];
		}
	}
}
