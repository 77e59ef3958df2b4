/*
 * Responder for PASAT trials. Every trial can time out, after the config's ResponseTime, or after
 * 15 seconds when no config is set. When startup finishes it notifies the response view, which is
 * where the first-trial auto-answer begins. The output it builds holds the answer options, the
 * selected answer and the timing.
 */
using UnityEngine;
using BGC.Localization;
using BGC.Performance;
using BGC.Snap;
using BGC.Tobii;
using BGC.Utility;
using TaskPattern;

namespace EFMatPasat
{
    public class EFMatPasatResponder : GeneralTaskResponder
    {
        EFMatPasatResponderConfig _config { get { return Config as EFMatPasatResponderConfig; } }

        protected override bool CanTimeout()
        {
            return true;
        }

        protected override float TimeoutDurationInSeconds()
        {
            if(_config == null)
            {
                return 15;
            }
            else
            {
                return _config.timingConfig.ResponseTime;
            }
        }

        protected override void OnTimeout()
        {
            Debug.Log("[EFMatPasatResponder] OnTimeout\n");
        }

        /// <summary>
        /// Runs the base finish first, then lets the response view act; on the first trial the view
        /// disables its buttons and answers by itself.
        /// </summary>
        protected override void DoFinishBegin()
        {
            base.DoFinishBegin();
            var view = TaskView as GeneralTaskResponseView;
            view?.ResponderFinishedStartup();
        }

        protected override ITaskResponderOutput ConstructOutput(ITaskView sender)
        {
            var view = sender as EFMatPasatResponseView;

            var output = ConstructBaseOutput<EFMatPasatResponderOutput>(sender);
            output.answerOptions = view.GetAnswerOptions();
            output.selectedAnswer = view.GetSelectedAnswer();
            output.responseTime = Epoch.Time;
            // Reaction time is the time elapsed since _startTimeEpoch. For example, a start of
            // 100.0 and a response at 101.2 give 1.2 in Epoch.Time units.
            output.reactionTime = Epoch.Time - _startTimeEpoch;

            return output;
        }
    }

    public class EFMatPasatResponderConfig : GeneralTaskResponderConfig
    {
        public EFMatPasatTimingConfig timingConfig;
    }

    public class EFMatPasatResponderOutput : GeneralTaskResponderOutput
    {
        public string answerOptions;
        public double responseTime;
        public double reactionTime;
        public int selectedAnswer;
    }
}
