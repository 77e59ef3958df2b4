/*
 * Waits for the response view, which opens its buttons once the inter-trial interval is over, so
 * the response window is the ITI and the trial's timeout together. The output carries the view's
 * times (Epoch times) and whether the window timed out. The build compiles this file into the
 * flanker task and the new Simon task too.
 */
using TaskPattern;

namespace LanneVo
{
    /// <summary>
    /// Holds the task's timing config in the base's timing field.
    /// </summary>
    public class LanneVoResponderConfig : GeneralTaskResponderConfig { }

    public class LanneVoResponderOutput : GeneralTaskResponderOutput
    {
        public double responseStartTime;
        public double responseTime;
        public bool timedOut;
    }

    public class LanneVoResponder : GeneralTaskResponder
    {
        private LanneVoTimingConfig _timingConfig => Config?.timingConfig as LanneVoTimingConfig;

        protected override bool CanTimeout()
        {
            return true;
        }

        protected override float TimeoutDurationInSeconds()
        {
            return _timingConfig.itiDuration + _timingConfig.trialTimeoutTime;
        }

        protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
        {
            ILanneVoResponderSource source = sender as ILanneVoResponderSource;
            LanneVoResponderOutput output = ConstructBaseOutput<LanneVoResponderOutput>(sender);
            output.responseStartTime = source.GetResponseStartTime();
            output.responseTime = source.GetResponseTime();
            output.timedOut = _noResponseTimeout;
            return output;
        }
    }
}
