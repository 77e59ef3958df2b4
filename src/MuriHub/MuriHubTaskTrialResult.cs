/*
 * The task's trial result type; EvaluateTrial sets its isCorrect and timedOut fields.
 */
using TaskPattern;

namespace MuriHub
{

  public class MuriHubTaskTrialResult : GeneralTaskTrialResult
  {

  }

}
