
/*
 * Marks a trial correct when it expects no response (a negative correctResponse) or when the
 * selection equals correctResponse.
 */
namespace NewBack2 {
public class Back2TrialEvaluator : TaskPattern.ITrialEvaluator {
  public bool Evaluate(Back2DatasetItem trialConfig, int selectedValue) {
    if (trialConfig.correctResponse < 0) {
      return true;
    }
    return trialConfig.correctResponse == selectedValue;
  }
}
}
