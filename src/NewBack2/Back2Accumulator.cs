/*
 * Tallies per-trial outcomes into a Back2AccumulatorOutput for the Back2 task. AddResults creates
 * the output object on first use and then passes each result to DoAddResults. DoAddResults
 * increments the trial count and exactly one of the correct, incorrect or no-response counters.
 * Output returns that same object for the summary logger to read.
 */
using EFMat;

namespace NewBack2 {
public class Back2Accumulator : EFMatAccumulator {
  private Back2TaskConfig _taskConfig;

  private Back2AccumulatorOutput _output => AccumulatorOutput as Back2AccumulatorOutput;

  public override void AddResults(TaskPattern.ITaskTrialResult taskTrialResult,
                                  TaskPattern.ITaskTrialOutput trialOutput) {
    if (AccumulatorOutput == null) {
      AccumulatorOutput = CreateOutputObject();
    }
    DoAddResults(taskTrialResult, trialOutput);
  }

  protected override void DoAddResults(TaskPattern.ITaskTrialResult taskTrialResult,
                                       TaskPattern.ITaskTrialOutput trialOutput) {
    Back2TaskTrialResult result = taskTrialResult as Back2TaskTrialResult;
    // A timed-out trial counts only as no response, whatever isCorrect holds; for example, results
    // correct, incorrect and timed out give 3 trials, 1 correct, 1 incorrect and 1 no response.
    _output.totalTrials++;
    _output.totalCorrect = result.timedOut ? _output.totalCorrect
                           : result.isCorrect ? _output.totalCorrect + 1
                                              : _output.totalCorrect;
    _output.totalIncorrect = result.timedOut       ? _output.totalIncorrect
                             : !result.isCorrect ? _output.totalIncorrect + 1
                                                 : _output.totalIncorrect;
    _output.totalNoResponse =
        result.timedOut ? _output.totalNoResponse + 1 : _output.totalNoResponse;
  }

  protected override EFMatAccumulatorOutput CreateOutputObject() {
    return new Back2AccumulatorOutput();
  }

  public override TaskPattern.ITaskAccumulatorOutput Output() {
    return _output;
  }

  public void SetTaskConfig(Back2TaskConfig taskConfig) {
    _taskConfig = taskConfig;
  }
}
}
