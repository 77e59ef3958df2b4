using TaskPattern;
using UnityEngine;

namespace DmccCuedTaskSwitching {
	/// <summary>
	/// Pairs the dataset whose trials the configurator indexes with the stimulus set that resolves
	/// color names.
	/// </summary>
	public class DmccCuedTaskSwitchingItemConfiguratorConfig: ITaskItemConfiguratorConfig
	{
		public DmccCuedTaskSwitchingDataset dataset;
		public DmccCuedTaskSwitchingStimulusSet stimulusSet;
	}
}
