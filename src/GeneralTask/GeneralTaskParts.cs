/*
 * The configs, outputs and records that the GeneralTask interfaces take and give, each empty: no
 * class implements them yet. The build compiles this file into the KBGeneralTask and
 * EFMGeneralTask sets too, under their own namespaces.
 */
namespace GeneralTask
{
  public interface IGeneralTaskBuilderConfig { }
  public interface IGeneralAffordanceConfig { }
  public interface IGeneralAffordanceElements { }
}

namespace GeneralTask.Algorithm
{
  public interface IGeneralAlgorithmConfig { }
  public interface IGeneralAlgorithmResult { }
  public interface IGeneralAlgorithmValue { }
}

namespace GeneralTask.Logger
{
  public interface IGeneralTaskAccumulatorOutput { }
  public interface IGeneralSummaryLoggerRecord { }
  public interface IGeneralTrialLoggerRecord { }
}

namespace GeneralTask.Presenter
{
  public interface IGeneralPresenterConfig { }
  public interface IGeneralStimulusConfig { }
}

namespace GeneralTask.Response
{
  public interface IGeneralResponderConfig { }
  public interface IResponderOutput { }
  public interface IGeneralResponseConfig { }
  public interface IResponseOutput { }
}

namespace GeneralTask.Task
{
  public interface IGeneralTaskConfig { }
}

namespace GeneralTask.Trial
{
  public interface IGeneralTrialOutput { }
  public interface ITrialFeedbackProperties { }
}
