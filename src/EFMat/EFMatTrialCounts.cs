/*
 * Logging shared by the EFMat tasks. The part trial logger opens its part log (named by logName)
 * with a Start event, writes each trial's row and closes with an End event. The counts
 * accumulator totals the trials: correct, incorrect and unanswered, with the mean reaction time
 * of the correct answers (by default the responder's window until the answer), for all trials,
 * for the switch trials and for each condition a task names; the counts summary logger writes
 * them to the battery log under logName.
 */
using System.Collections.Generic;
using BGC.Utility;
using LightJson;
using TaskPattern;

namespace EFMat
{
  public abstract class EFMatPartTrialLogger : EFMatTrialLogger
  {
    private GeneralPartLog _partLog;

    public override void BeginTrialLogger()
    {
      _partLog = LogManager.CreateGeneralLog(logName, serializedStageInfo, serializedScriptContext);
      _partLog.LogJsonObject(new JsonObject().Add("Event", "Start").Add("Time", Epoch.Time));
    }

    public override void AddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
    {
      if (_partLog == null)
      {
        BeginTrialLogger();
      }
      _partLog.LogJsonObject(TrialRow(taskTrialResult, trialOutput).Add("Event", "Trial"));
    }

    protected abstract JsonObject TrialRow(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput);

    public override void EndTrialLogger()
    {
      _partLog?.LogJsonObject(new JsonObject().Add("Event", "End").Add("Time", Epoch.Time));
    }

    /// <summary>
    /// The output of the responder that ran the trial, or null for a trial without one.
    /// </summary>
    public static GeneralTaskResponderOutput ResponderOutput(ITaskTrialOutput trialOutput)
    {
      return ((trialOutput as GeneralTaskTrialOutput)?.responseOutput as GeneralTaskResponseOutput)?.responderOutput as GeneralTaskResponderOutput;
    }
  }

  public class EFMatTrialCounts
  {
    public int trials;
    public int correct;
    public int incorrect;
    public int noResponse;
    public double correctReactionTime;

    public void Add(bool isCorrect, bool timedOut, double reactionTime)
    {
      trials++;
      if (timedOut)
      {
        noResponse++;
      }
      else if (isCorrect)
      {
        correct++;
        correctReactionTime += reactionTime;
      }
      else
      {
        incorrect++;
      }
    }

    public double HitAccuracy => trials > 0 ? (double)correct / trials : 0;

    public double MeanCorrectReactionTime => correct > 0 ? correctReactionTime / correct : -1;

    public JsonObject ToJson(JsonObject json)
    {
      return json.Add("TotalTrials", trials).Add("NumCorrect", correct).Add("NumIncorrect", incorrect)
        .Add("NoResponse", noResponse).Add("MeanCorrectReactionTime", MeanCorrectReactionTime);
    }
  }

  public class EFMatTrialCountsOutput : EFMatAccumulatorOutput
  {
    public EFMatTrialCounts total = new EFMatTrialCounts();
    public EFMatTrialCounts switchTrials = new EFMatTrialCounts();
    public SortedDictionary<string, EFMatTrialCounts> byCondition = new SortedDictionary<string, EFMatTrialCounts>();
  }

  public abstract class EFMatTrialCountsAccumulator : EFMatAccumulator
  {
    private EFMatTrialCountsOutput _output => AccumulatorOutput as EFMatTrialCountsOutput;

    protected override EFMatAccumulatorOutput CreateOutputObject()
    {
      return new EFMatTrialCountsOutput();
    }

    protected override void DoAddResults(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
    {
      bool isCorrect = ((GeneralTaskTrialResult)taskTrialResult).isCorrect;
      bool timedOut = TimedOut(taskTrialResult);
      double reactionTime = ReactionTime(taskTrialResult, trialOutput);
      _output.total.Add(isCorrect, timedOut, reactionTime);
      if (IsSwitchTrial(taskTrialResult))
      {
        _output.switchTrials.Add(isCorrect, timedOut, reactionTime);
      }
      string condition = Condition();
      if (!string.IsNullOrEmpty(condition))
      {
        if (!_output.byCondition.TryGetValue(condition, out EFMatTrialCounts counts))
        {
          _output.byCondition[condition] = counts = new EFMatTrialCounts();
        }
        counts.Add(isCorrect, timedOut, reactionTime);
      }
    }

    /// <summary>
    /// Seconds from the response window's start to the answer: by default the responder's.
    /// </summary>
    protected virtual double ReactionTime(ITaskTrialResult taskTrialResult, ITaskTrialOutput trialOutput)
    {
      return EFMatPartTrialLogger.ResponderOutput(trialOutput)?.elapsedTime ?? -1;
    }

    protected virtual bool TimedOut(ITaskTrialResult taskTrialResult)
    {
      return ((GeneralTaskTrialResult)taskTrialResult).timedOut;
    }

    protected abstract bool IsSwitchTrial(ITaskTrialResult taskTrialResult);

    /// <summary>
    /// The condition of the trial being added, or empty for none.
    /// </summary>
    protected abstract string Condition();
  }

  public class EFMatTrialCountsSummaryLogger : EFMatSummaryLogger
  {
    public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
    {
      EFMatTrialCountsOutput output = accumulatorOutput as EFMatTrialCountsOutput ?? new EFMatTrialCountsOutput();
      JsonObject conditions = new JsonObject();
      foreach (KeyValuePair<string, EFMatTrialCounts> condition in output.byCondition)
      {
        conditions.Add(condition.Key, condition.Value.ToJson(new JsonObject()));
      }
      JsonObject summary = output.total.ToJson(new JsonObject().Add("Parameters", serializedScriptContext))
        .Add("SwitchTrials", output.switchTrials.ToJson(new JsonObject()))
        .Add("Conditions", conditions)
        .Add("StartTime", startTime)
        .Add("EndTime", Epoch.Time);
      LogManager.GetBatteryLog().LogJsonObject(logName, startTime, summary);
    }
  }
}
