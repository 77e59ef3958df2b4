/*
 * Reuses the practice builder's sequence and view setup but builds Back2RemedialTask over the
 * remedial dataset, which Back2DataSource fills from the same fixedPracticeTrials list, with a
 * tutorial sequence keyed remedial.
 */
using NewMuri;
using NewMuri.Core;
using NewMuriHub;

namespace NewBack2 {
public class Back2RemedialTaskBuilder : Back2PracticeTaskBuilder {
  protected override TaskPattern.GeneralTask UseTask() { return new Back2RemedialTask(); }

  protected override Back2Dataset UseDataset(Back2DataSource dataSource) {
    return dataSource.DatasetWithKey("remedial");
  }

  protected override CoreTP.ICoreTaskTros UseCoreTaskTros() { return new MuriTutorialTros(); }

  protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig() {
    MuriTutorialsTrosConfig trosConfig = new MuriTutorialsTrosConfig();
    trosConfig.tutorialKeys = new string[] {"remedial"};
    return trosConfig;
  }
}
}
