/*
 * A responder holds an affordance and chains its setup calls; Begin requires a responderDone
 * callback, which receives an IResponderOutput.
 */
using System;

namespace KBGeneralTask.Response
{
  public interface IGeneralResponder
  {
    IGeneralAffordance Affordance { get; set; }

    IGeneralResponder Configure(IGeneralResponderConfig config);
    IGeneralResponder SetAffordance(IGeneralAffordance responderAffordance);
    void Begin(Action<IResponderOutput> responderDone);
  }
}
