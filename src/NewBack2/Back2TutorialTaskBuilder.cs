/*
 * Builds the Back2 tutorial: a tutorial task with tutorial stimulus and response views over the
 * empty tutorial dataset. Its tutorial sequence is configured with the nine keys back2-01 to
 * back2-09, listed in order.
 */
using NewMuri;
using NewMuri.Core;

namespace NewBack2 {
public class Back2TutorialTaskBuilder : Back2AssessmentTaskBuilder {
  /// <summary>
  /// Adds nothing to the assessment builder's setup.
  /// </summary>
  protected override CoreGeneralTaskBuilder BaseBuilder() {
    CoreGeneralTaskBuilder builder = base.BaseBuilder();
    return builder;
  }

  protected override TaskPattern.GeneralTask UseTask() { return new MuriTutorialTask(); }

  protected override TaskPattern.GeneralTaskView UseStimulusView() {
    return new MuriTutorialStimulusView();
  }

  protected override TaskPattern.GeneralTaskResponseView UseResponseView() {
    return new MuriTutorialResponseView();
  }

  /// <summary>
  /// The tutorial dataset has no trials and no evaluator, because Back2DataSource creates it with
  /// CreateZeroTrials only.
  /// </summary>
  protected override Back2Dataset UseDataset(Back2DataSource dataSource) {
    return dataSource.DatasetWithKey("tutorial");
  }

  protected override CoreTP.ICoreTaskTros UseCoreTaskTros() { return new MuriTutorialTros(); }

  protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
    MuriTutorialsTrosConfig trosConfig = new MuriTutorialsTrosConfig();

    trosConfig.tutorialKeys = new string[] {"back2-01", "back2-02", "back2-03", "back2-04",
                                            "back2-05", "back2-06", "back2-07", "back2-08",
                                            "back2-09"};
    return trosConfig;
  }
}
}
