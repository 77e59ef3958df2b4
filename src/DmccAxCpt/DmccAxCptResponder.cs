using TaskPattern;

namespace DmccAxCpt
{
    /// <summary>
    /// Holds the task's timing config in the base's timing field.
    /// </summary>
    public class DmccAxCptResponderConfig : GeneralTaskResponderConfig { }

    /// <summary>
    /// The two answers of a trial and their times (Epoch times); an answer not given is 0.
    /// </summary>
    public class DmccAxCptResponderOutput : GeneralTaskResponderOutput
    {
        public double responseStartTime;
        public double responseTime;
        public double firstResponseTime;
        public double probeResponseStartTime;
        public int firstResponse;
        public int secondResponse;
        public bool timedOut;
    }

    /// <summary>
    /// Waits for the response view, whose windows the stimulus view times, and reads both answers
    /// off it. The response view is done without an answer to the probe only when the probe's
    /// window timed out.
    /// </summary>
    public class DmccAxCptResponder : GeneralTaskResponder
    {
        protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
        {
            IDmccAxCptResponderSource source = sender as IDmccAxCptResponderSource;
            DmccAxCptResponderOutput output = ConstructBaseOutput<DmccAxCptResponderOutput>(sender);
            output.responseStartTime = source.GetResponseStartTime();
            output.responseTime = source.GetResponseTime();
            output.firstResponseTime = source.GetFirstResponseTime();
            output.probeResponseStartTime = source.GetProbeResponseStartTime();
            output.firstResponse = source.GetFirstResponse();
            output.secondResponse = source.GetSecondResponse();
            output.timedOut = output.secondResponse == 0;
            return output;
        }
    }
}
