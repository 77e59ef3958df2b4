using TaskPattern;

namespace EFMatComparison
{
    /// <summary>
    /// A comparison's responder: its outputs say whether the response window timed out.
    /// </summary>
    public class EFMatComparisonResponder : GeneralTaskResponder
    {
        protected new T ConstructBaseOutput<T>(ITaskView sender) where T : EFMatComparisonResponderOutput, new()
        {
            T output = base.ConstructBaseOutput<T>(sender);
            output.timedOut = _noResponseTimeout;
            return output;
        }
    }

    public class EFMatComparisonResponderOutput : GeneralTaskResponderOutput
    {
        public bool timedOut;
        public double responseTime;
    }
}
