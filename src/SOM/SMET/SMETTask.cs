using System.Collections;
using System.Collections.Generic;
using LightJson;
using SOM.Core;
using UnityEngine;

namespace SOM.SMET
{
    public class SMETTaskConfig : SomTaskConfig
    {
        public bool AllowEarlyResponses;
        public double EarlyResponsesFadeOutDuration;
        public string SameButtonLabel;
        public string DifferentButtonLabel;
        public bool SwapButtons;
    }

    public class SMETTaskControllerConfig : SomTaskControllerConfig<SMETTaskConfig>
    {
    }

    public class SMETTaskControllerViewElements : SomTaskControllerViewElements
    {
    }

    /// <summary>
    /// Each trial plays its sample, then its comparison, and the listener answers whether they
    /// were the same: the "same" or the "different" button (in each other's place when the stage
    /// swaps them). The buttons take the answer from the comparison's start when early responses
    /// are allowed (the comparison then fades out), else from its end, until the response window
    /// closes, the timeout after the comparison's end. Feedback follows.
    /// </summary>
    public class SMETTaskController : SomTaskController<SMETTaskConfig>
    {
        protected override string TaskName => "SMET";

        protected override SomTaskType TaskType => SomTaskType.SMET;

        protected override IEnumerator RunTrial(JsonObject trial, JsonObject row)
        {
            var answers = new List<SomResponseButtonConfig>
            {
                new SomResponseButtonConfig { instrumentConfigKey = "same", label = _config.SameButtonLabel },
                new SomResponseButtonConfig { instrumentConfigKey = "different", label = _config.DifferentButtonLabel }
            };
            if (_config.SwapButtons)
            {
                answers.Reverse();
            }
            string answer = null;
            float answeredAt = 0f;
            Stage.ButtonManager.CreateButtons(answers);
            Stage.ButtonManager.AddListener(i =>
            {
                answer = answer ?? answers[i].instrumentConfigKey;
                answeredAt = Time.time;
                Stage.OnTrialResponseWindowFinishing();
            });
            yield return PlaySong(trial["Sample"].AsString);
            float opened = Time.time;
            if (_config.AllowEarlyResponses)
            {
                Stage.OnTrialStart();
            }
            yield return PlaySong(trial["Comparison"].AsString, () => answer != null, (float)_config.EarlyResponsesFadeOutDuration);
            bool early = answer != null;
            if (!_config.AllowEarlyResponses)
            {
                opened = Time.time;
                Stage.OnTrialStart();
            }
            float closes = Time.time + _config.TimingConfig.trialTimeoutTime;
            yield return new WaitUntil(() => answer != null || Time.time >= closes);
            Stage.OnTrialResponseWindowFinishing();

            string expected = trial["Same"].AsBoolean ? "same" : "different";
            string outcome = answer == null ? "NoResponse" : answer == expected ? "Correct" : "Incorrect";
            row.Add("Sample", trial["Sample"]).Add("Comparison", trial["Comparison"]).Add("Expected", expected).Add("Response", answer)
                .Add("ReactionTimeMS", answer == null ? JsonValue.Null : Mathf.RoundToInt((answeredAt - opened) * 1000f)).Add("Early", early)
                .Add("Outcome", outcome);
            yield return ShowFeedback(answer == null ? "Too slow" : outcome);
        }
    }
}
