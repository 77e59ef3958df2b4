/*
 * Response timer for the magnitude task that always allows a timeout and takes its length from the
 * magnitude responder config. When time runs out it hides the response view's cues, and it builds
 * an output holding the response time and the tapped side.
 */
using TaskPattern;
using EFMat;
using EFMatComparison;

namespace EFMatMagnitude
{

    public class EFMatMagnitudeResponder : EFMatComparisonResponder
    {
        
        private EFMatMagnitudeResponderConfig config => Config as EFMatMagnitudeResponderConfig;
        
        protected override bool CanTimeout() 
        {
            return true;
        }

        protected override float TimeoutDurationInSeconds()
        {
            // The config is null when it is not a magnitude responder config, and then 15 seconds
            // is used.
            if (config == null)
            {
                return 15.0f;
            }
            return config.timingConfig.responseTime;
        }


        protected override void OnTimeout()
        {
            (TaskView as EFMatMagnitudeResponseView).HandleTimeout();
        }

        protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
        {
            EFMatMagnitudeResponseView view = sender as EFMatMagnitudeResponseView;
            EFMatMagnitudeResponderOutput result = ConstructBaseOutput<EFMatMagnitudeResponderOutput>(sender);
            // After a no-response timeout the output takes the start time as its response time and
            // -1 as its tapped index, without asking the view.
            result.responseTime = _noResponseTimeout  ? _startTime : view.GetResponseTime();
            result.tappedIndex = _noResponseTimeout  ? -1 : view.GetTappedIndex();
            return result;
        }
    }
}
