/*
 * A response holds a responder and chains its setup calls; Begin reports an IResponseOutput
 * through a required responseReady callback.
 */
using System;

namespace EFMGeneralTask.Response
{
  public interface IGeneralResponse
  {
    IGeneralResponder Responder { get; set; }

    IGeneralResponse Configure(IGeneralResponseConfig config);
    IGeneralResponse SetResponder(IGeneralResponder responder);
    void Begin(Action<IResponseOutput> responseReady);
  }
}
