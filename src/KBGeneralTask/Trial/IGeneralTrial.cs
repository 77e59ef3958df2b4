/*
 * A trial pairs a stimulus with a response, each set through its property or a chained Set call,
 * and also takes a stimulus affordance. Run reports an IGeneralTrialOutput to its required
 * trialDone callback.
 */
using System;
using KBGeneralTask.Presenter;
using KBGeneralTask.Response;

namespace KBGeneralTask.Trial
{
  public interface IGeneralTrial
  {
    IGeneralStimulus Stimulus { get; set; }
    IGeneralResponse Response { get; set; }

    IGeneralTrial Configure(ITrialConfig config);
    IGeneralTrial SetStimulusAffordance(IGeneralAffordance stimulusAffordance);
    IGeneralTrial SetStimulus(IGeneralStimulus stimulus);
    IGeneralTrial SetResponse(IGeneralResponse response);
    void Run(Action<IGeneralTrialOutput> trialDone);
  }
}
