/*
 * Builds the tutorial run from the assessment builder by swapping in the shared tutorial task,
 * stimulus view, response view and Tros. Its Tros config lists four tutorial keys, and it uses the
 * tutorial dataset.
 */
using UnityEngine;
using NewMuri;

namespace NewDmccSternberg
{
public class DmccSternbergTutorialTaskBuilder : DmccSternbergAssessmentTaskBuilder
{
	protected override NewMuri.Core.CoreGeneralTaskBuilder BaseBuilder() {
		return base.BaseBuilder();
	}

	protected override TaskPattern.GeneralTask UseTask() {
		return new MuriTutorialTask();
	}

	protected override TaskPattern.GeneralTaskView UseStimulusView() {
		return new MuriTutorialStimulusView();
	}

	protected override TaskPattern.GeneralTaskResponseView UseResponseView() {
		return new MuriTutorialResponseView();
	}

	protected override CoreTP.ICoreTaskTros UseCoreTaskTros() {
		return new MuriTutorialTros();
	}

	protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
		MuriTutorialsTrosConfig config = new MuriTutorialsTrosConfig();
		// These four keys are the only tutorial entries the config receives.
		config.tutorialKeys = new string[] {"sternberg-01", "sternberg-02", "sternberg-03", "sternberg-04"};
		return config;
	}

	protected override DmccSternbergDataset UseDataset(DmccSternbergDataSource dataSource) {
		// The tutorial dataset is built with zero trials, so this run presents no task trials.
		return dataSource.DatasetWithKey("tutorial");
	}
}

} // end namespace
