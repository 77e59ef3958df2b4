/*
 * Builds the tutorial version of the Sternberg task by reusing the assessment builder. It swaps in
 * the tutorial task, the tutorial stimulus and response views, and the tutorial Tros with its four
 * listed tutorial keys. Its dataset is the data source's tutorial entry, which holds no trials.
 */
using UnityEngine;
using JALVOTIA.Core;
using EFMat;
using JALVOTIA;
using TaskPattern;

namespace DmccSternberg
{
	public class DmccSternbergTutorialTaskBuilder : DmccSternbergAssessmentTaskBuilder
	{
		protected override CoreGeneralTaskBuilder BaseBuilder()
		{
			return base.BaseBuilder();
		}


		protected override GeneralTask UseTask()
		{
			return new MuriTutorialTask();
		}


		protected override GeneralTaskView UseStimulusView()
		{
			return new MuriTutorialStimulusView();
		}


		protected override GeneralTaskResponseView UseResponseView()
		{
			return new MuriTutorialResponseView();
		}


		protected override CoreTP.ICoreTaskTros UseCoreTaskTros()
		{
			return new MuriTutorialTros();
		}


		protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig()
		{
			return new MuriTutorialsTrosConfig() { tutorialKeys = new string[] { "sternberg-01", "sternberg-02", "sternberg-03", "sternberg-04" } };
		}


		protected override DmccSternbergDataset UseDataset(DmccSternbergDataSource dataSource)
		{
			return dataSource.DatasetWithKey("tutorial");
		}
	}
}
