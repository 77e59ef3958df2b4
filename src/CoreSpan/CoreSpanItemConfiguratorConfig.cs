/*
 * Hands the trial dataset and stimulus set to the item configurator.
 */
using UnityEngine;
using TaskPattern;
using TaskPattern.CommonTasks;

namespace CoreSpan
{
	public class CoreSpanItemConfiguratorConfig : ITaskItemConfiguratorConfig
	{

		public CoreSpanDataset dataset;

		public CoreSpanStimulusSet stimulusSet;
	}
}
