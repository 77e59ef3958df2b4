/*
 * Reuses the practice builder but swaps in the remedial task, the "remedial" dataset and a
 * tutorial TROS with the single key "remedial".
 */
using JALVOTIA;
using JALVOTIA.Core;
using CoreTP;

using UnityEngine;

namespace DmccCuedTaskSwitching {
	// Assign task components and data sources.
	public class DmccCuedTaskSwitchingRemedialTaskBuilder: DmccCuedTaskSwitchingPracticeTaskBuilder
	{
		protected override TaskPattern.GeneralTask UseTask()
		{
			return new DmccCuedTaskSwitchingRemedialTask();
		}

		protected override DmccCuedTaskSwitchingDataset UseDataset(DmccCuedTaskSwitchingDataSource dataSource)
		{
			// The "remedial" dataset uses the practice index string, so it presents the same
			// trials as practice.
			return dataSource.DatasetWithKey("remedial");
		}

		protected override ICoreTaskTros UseCoreTaskTros()
		{
			return new MuriTutorialTros();
		}

		// Assign a list of tutorial keys.
		protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig()
		{
			// A single tutorial key, so this TROS config names just one tutorial.
			var config = new MuriTutorialsTrosConfig();
			config.tutorialKeys = new string[] { "remedial" };
			return config;
		}
	}
}
