/*
 * NBack response view delegate: reads the stimulus presentation time and turns the stimulus off.
 */
namespace CoreNBack
{
    public interface ICoreNBackResponseViewDelegate
    {
        double GetStimPresentTime();
        void TurnOffStim();
    }
}
