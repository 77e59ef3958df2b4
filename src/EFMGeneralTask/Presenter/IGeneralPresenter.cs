/*
 * A presenter holds an Affordance, assigned through the property or SetAffordance, and it also
 * accepts either a selector delegate or a Func that returns one. Setup calls chain, and Present's
 * callback is optional.
 */
using System;

namespace EFMGeneralTask.Presenter
{
  public interface IGeneralPresenter
  {
    IGeneralAffordance Affordance { get; set; }

    IGeneralPresenter Configure(IGeneralPresenterConfig config);
    IGeneralPresenter SetAffordance(IGeneralAffordance affordance);
    IGeneralPresenter SetAffordanceSelectorDelegate(IAffordanceSelectorDelegate affordanceSelectorDelegate);
    IGeneralPresenter SetAffordanceSelector(Func<IGeneralAffordance> affordanceSelector);
    void Present(Action<IGeneralPresenter> presentDone = null);
  }
}
