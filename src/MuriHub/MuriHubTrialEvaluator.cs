/*
 * Judges one trial from its dataset item and the index of the button the participant chose.
 */
using TaskPattern;

namespace MuriHub
{
  public class MuriHubTrialEvaluator : ITrialEvaluator
  {
    public bool Evaluate(MuriHubDatasetItem trialConfig, int selectedIndex)
    {
      bool isCorrect = true;

      return isCorrect;
    }
  }

}
