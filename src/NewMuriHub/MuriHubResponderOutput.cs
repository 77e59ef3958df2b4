/*
 * Responder output plus whether the trial ended by timeout, which scoring reads.
 */
using TaskPattern;

namespace NewMuriHub
{
public class MuriHubResponderOutput: GeneralTaskResponderOutput
{
    public bool timedOut;
}
}
