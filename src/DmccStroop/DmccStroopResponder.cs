using TaskPattern;

namespace DmccStroop
{
    /// <summary>
    /// Holds the task's timing config, whose trialTimeoutTime ends a trial without an answer.
    /// </summary>
    public class DmccStroopResponderConfig : GeneralTaskResponderConfig { }

    /// <summary>
    /// When the buttons began to wait and when the answer came (Epoch times; 0 without one), and
    /// whether the trial timed out.
    /// </summary>
    public class DmccStroopResponderOutput : GeneralTaskResponderOutput
    {
        public double responseStartTime;
        public double responseTime;
        public bool timedOut;
    }

    /// <summary>
    /// Waits for a colour button until the trial's timeout, and reads the times off the response
    /// view.
    /// </summary>
    public class DmccStroopResponder : GeneralTaskResponder
    {
        protected override bool CanTimeout()
        {
            return true;
        }

        protected override void DoFinishBegin()
        {
            (TaskView as GeneralTaskResponseView)?.ResponderFinishedStartup();
        }

        protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
        {
            IDmccStroopResponderSource source = sender as IDmccStroopResponderSource;
            DmccStroopResponderOutput output = ConstructBaseOutput<DmccStroopResponderOutput>(sender);
            output.responseStartTime = source.GetResponseStartTime();
            output.responseTime = source.GetResponseTime();
            output.timedOut = _noResponseTimeout;
            return output;
        }
    }
}
