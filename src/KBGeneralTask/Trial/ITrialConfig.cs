/*
 * Carries the stimulus config and the response config for one trial.
 */
using KBGeneralTask.Presenter;
using KBGeneralTask.Response;

namespace KBGeneralTask.Trial
{
  public interface ITrialConfig
  {
    IGeneralStimulusConfig StimulusConfig { get; set; }
    IGeneralResponseConfig ResponseConfig { get; set; }
  }
}
