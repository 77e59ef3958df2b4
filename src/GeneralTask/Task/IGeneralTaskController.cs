/*
 * Task controller contract that holds a trial logger, a summary logger, a task accumulator, an
 * algorithm, a trial and a stimulus-affordance selector. Each is a settable property and has a
 * chained Set method. The selector type comes in through the GenericTask.Selector using. Begin
 * takes a taskDone callback that receives a controller.
 */
using System;
using GeneralTask.Algorithm;
using GeneralTask.Logger;
using GeneralTask.Trial;
using GenericTask.Selector;

namespace GeneralTask.Task
{
  public interface IGeneralTaskController
  {
    IGeneralTrialLogger TrialLogger { get; set; }
    IGeneralSummaryLogger SummaryLogger { get; set; }
    IGeneralTaskAccumulator TaskAccumulator { get; set; }
    IGeneralAlgorithm Algorithm { get; set; }
    IGeneralTrial Trial { get; set; }
    IGeneralSelector StimulusAffordanceSelector { get; set; }

    IGeneralTaskController Configure(IGeneralTaskConfig config);
    IGeneralTaskController SetAlgorithm(IGeneralAlgorithm algorithm);
    IGeneralTaskController SetTrial(IGeneralTrial trial);
    IGeneralTaskController SetTrialLogger(IGeneralTrialLogger trialLogger);
    IGeneralTaskController SetSummaryLogger(IGeneralSummaryLogger summaryLogger);
    IGeneralTaskController SetTaskAccumulator(IGeneralTaskAccumulator taskAccumulator);
    IGeneralTaskController SetStimulusAffordanceSelector(IGeneralSelector stimulusAffordanceSelector);
    void Begin(Action<IGeneralTaskController> taskDone);
  }
}
