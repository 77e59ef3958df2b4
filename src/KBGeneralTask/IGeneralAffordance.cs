/*
 * Configure and each Set method return an IGeneralAffordance, so setup chains; Present takes an
 * optional completion callback that defaults to null.
 */
using System;

namespace KBGeneralTask
{
  public interface IGeneralAffordance
  {
    IGeneralAffordance Configure(IGeneralAffordanceConfig config);
    IGeneralAffordance SetElements(IGeneralAffordanceElements affordanceElements);
    IGeneralAffordance SetConfig(IGeneralAffordanceConfig config);
    IGeneralAffordance SetEventHandler(Action<IGeneralAffordance> eventHandler);
    void Present(Action<IGeneralAffordance> presentDone = null);
  }
}
