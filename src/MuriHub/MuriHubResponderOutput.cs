/*
 * Extends the general responder output with whether the response window timed out.
 */
using TaskPattern;
namespace MuriHub
{
  public class MuriHubResponderOutput : GeneralTaskResponderOutput
  {
    public bool timedOut;
  }
}
