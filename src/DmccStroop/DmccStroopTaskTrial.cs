using TaskPattern;

namespace DmccStroop
{
    /// <summary>
    /// A trial of one answer, which the responder takes from the response view.
    /// </summary>
    public class DmccStroopTaskTrial : GeneralTaskTrial { }

    /// <summary>
    /// The answer: the index of the tapped button and its colour (-1 and "" after a timeout), and
    /// its Epoch times: the trial's start after its pretrial, the buttons' and the tap's.
    /// </summary>
    public class DmccStroopTaskTrialResult : GeneralTaskTrialResult
    {
        public int response;
        public string responseColor;
        public double presentationTime;
        public double responseStartTime;
        public double responseTime;
    }
}
