/*
 * Waits for the response view, which ends the response with the first answer, or unanswered once
 * the response items' time is over. The output carries the view's times (Epoch times) and whether
 * the response timed out. The build compiles this file into the new task too.
 */
using TaskPattern;

namespace SelneZo
{
    /// <summary>
    /// Holds the task's timing config in the base's timing field.
    /// </summary>
    public class SelneZoResponderConfig : GeneralTaskResponderConfig { }

    public class SelneZoResponderOutput : GeneralTaskResponderOutput
    {
        public double responseStartTime;
        public double responseTime;
        public bool timedOut;
    }

    public class SelneZoResponder : GeneralTaskResponder
    {
        protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
        {
            SelneZoResponseView view = sender as SelneZoResponseView;
            SelneZoResponderOutput output = ConstructBaseOutput<SelneZoResponderOutput>(sender);
            output.responseStartTime = view.ResponseStartTime;
            output.responseTime = view.ResponseTime;
            output.timedOut = view.TimedOut;
            return output;
        }
    }
}
