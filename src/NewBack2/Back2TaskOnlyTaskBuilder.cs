/*
 * Builds Back2TaskOnlyTask over the default dataset, returning null from both UseCoreTaskTros and
 * UseCoreTaskTrosConfig.
 */
using NewMuri;

namespace NewBack2 {
public class Back2TaskOnlyTaskBuilder : Back2AssessmentTaskBuilder {
  protected override TaskPattern.GeneralTask UseTask() { return new Back2TaskOnlyTask(); }

  protected override Back2Dataset UseDataset(Back2DataSource dataSource) {
    return dataSource.DatasetWithKey("default");
  }

  protected override CoreTP.ICoreTaskTros UseCoreTaskTros() { return null; }

  protected override CoreTP.ICoreTaskTrosConfig UseCoreTaskTrosConfig() { return null; }
}
}
