/*
 * Builds the practice task from the assessment builder's setup, swapping in Back2PracticeTask, the
 * practice dataset and a tutorial sequence keyed practice.
 */
using NewMuri;
using NewMuri.Core;
using NewMuriHub;

namespace NewBack2 {
public class Back2PracticeTaskBuilder : Back2AssessmentTaskBuilder {
  protected override CoreGeneralTaskBuilder BaseBuilder() {
    CoreGeneralTaskBuilder builder = base.BaseBuilder();
    // The algorithm config is sized to the number of trials in the dataset, and the task view
    // config is rebuilt with false.
    int trialCount = _taskConfig.dataset.Trials.Count;
    builder.SetAlgorithmConfig(UseSimpleSequenceAlgorithmConfig(trialCount));
    builder.SetTaskViewConfig(UseTaskViewConfig(false));
    return builder;
  }
  protected override TaskPattern.GeneralTask UseTask() { return new Back2PracticeTask(); }
  protected override Back2Dataset UseDataset(Back2DataSource dataSource) {
    return dataSource.DatasetWithKey("practice");
  }

  protected override CoreTP.ICoreTaskTros UseCoreTaskTros() { return new MuriTutorialTros(); }

  protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
    MuriTutorialsTrosConfig trosConfig = new MuriTutorialsTrosConfig();
    trosConfig.tutorialKeys = new string[] {"practice"};
    return trosConfig;
  }
}
}
