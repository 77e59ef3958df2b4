/*
 * Scores a Back2 trial correct only when the selection equals the item's correctResponse.
 */
namespace Back2
{
  public class Back2TrialEvaluator : TaskPattern.ITrialEvaluator
  {
    public bool Evaluate(Back2DatasetItem trialConfig, int selectedValue)
    {
      return trialConfig.correctResponse == selectedValue;
    }

  }
}
