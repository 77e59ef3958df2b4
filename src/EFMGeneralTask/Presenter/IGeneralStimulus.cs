/*
 * A stimulus holds a presenter, set through the property or the chained SetPresenter, and presents
 * with an optional completion callback.
 */
using System;

namespace EFMGeneralTask.Presenter
{
  public interface IGeneralStimulus
  {
    IGeneralPresenter Presenter { get; set; }

    IGeneralStimulus Configure(IGeneralStimulusConfig config);
    IGeneralStimulus SetPresenter(IGeneralPresenter presenter);
    void Present(Action<IGeneralStimulus> presentDone = null);
  }
}
