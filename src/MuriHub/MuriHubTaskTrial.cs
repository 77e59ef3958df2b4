/*
 * The task's trial type, which adds nothing to the general trial.
 */
using TaskPattern;

namespace MuriHub
{
  public class MuriHubTaskTrial : GeneralTaskTrial
  {
  }
}
