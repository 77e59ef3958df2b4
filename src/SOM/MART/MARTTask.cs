using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LightJson;
using SOM.Core;
using UnityEngine;

namespace SOM.MART
{
    public class MARTTaskConfig : SomTaskConfig
    {
        public bool EndTrialEarlyForSingleTap;
        public double EndTrialEarlyFadeOutDuration;
    }

    public class MARTTaskControllerConfig : SomTaskControllerConfig<MARTTaskConfig>
    {
    }

    public class MARTTaskControllerViewElements : SomTaskControllerViewElements
    {
    }

    /// <summary>
    /// Each trial plays its song, on the stage's timeline, with a button for each of its
    /// instruments; the listener taps an instrument's button as it enters. A tap within one of the
    /// instrument's entrances ("Targets": Start to End, in seconds into the song) catches it; any
    /// other tap is a false alarm. A trial of one entrance ends once it is caught, when the stage
    /// says so, its song fading out. Then the timeline marks each entrance caught (from the tap),
    /// the tokens go to them and the hint box tells how many were caught. The trial is right when
    /// every entrance was caught with no false alarm, unanswered when there was no tap at all.
    /// </summary>
    public class MARTTaskController : SomTaskController<MARTTaskConfig>
    {
        private class FeedbackProperties : ISomMartFeedbackProperties
        {
            public IReadOnlyList<MartSpanState> ResultSpans { get; set; }
        }

        private readonly SomMartMessageTemplates _messageTemplates = new SomMartMessageTemplates();

        protected override string TaskName => "MART";

        protected override SomTaskType TaskType => SomTaskType.MART;

        protected override IEnumerator RunTrial(JsonObject trial, JsonObject row)
        {
            string song = trial["Song"].AsString;
            List<string> buttons = trial["Buttons"].AsJsonArray.Select(b => b.AsString).ToList();
            List<JsonObject> entrances = trial["Targets"].AsJsonArray.Select(t => t.AsJsonObject).ToList();
            var spans = new MartSpanState[entrances.Count];
            int falseAlarms = 0;
            yield return CreateInstrumentButtons(trial, false);
            Stage.CreateTokens(entrances.Count, false);
            Stage.SetTimelineMaxTime(SongDuration(song));
            Stage.SetTimelineVisible(true);
            Stage.ButtonManager.AddListener(button =>
            {
                int caught = entrances.FindIndex(e => e["Button"].AsString == buttons[button] && SongTime >= e["Start"].AsNumber && SongTime <= e["End"].AsNumber);
                if (caught < 0 || spans[caught] != null)
                {
                    falseAlarms++;
                    return;
                }
                spans[caught] = new MartSpanState
                {
                    buttonId = buttons[button], buttonIndex = button, startTimeInTrial = SongTime, endTimeInTrial = entrances[caught]["End"].AsNumber
                };
            });
            Stage.OnTrialStart();
            bool endOnCatch = _config.EndTrialEarlyForSingleTap && entrances.Count == 1;
            yield return PlaySong(song, () => endOnCatch && spans[0] != null, (float)_config.EndTrialEarlyFadeOutDuration);
            Stage.OnTrialResponseWindowFinishing();

            for (int i = 0; i < spans.Length; i++)
            {
                spans[i] = spans[i] ?? new MartSpanState
                {
                    buttonId = entrances[i]["Button"].AsString, buttonIndex = buttons.IndexOf(entrances[i]["Button"].AsString),
                    startTimeInTrial = entrances[i]["Start"].AsNumber, endTimeInTrial = entrances[i]["End"].AsNumber, missedStart = true
                };
            }
            Stage.ShowFeedback(new FeedbackProperties { ResultSpans = spans }, _messageTemplates, false);
            yield return new WaitForSeconds(_config.TimingConfig.feedbackDuration);
            int numCaught = spans.Count(s => !s.missedStart);
            row.Add("Song", song)
                .Add("CatchTimes", new JsonArray(spans.Select(s => s.missedStart ? JsonValue.Null : (JsonValue)s.startTimeInTrial)))
                .Add("Caught", numCaught).Add("Missed", spans.Length - numCaught).Add("FalseAlarms", falseAlarms)
                .Add("Outcome", numCaught == spans.Length && falseAlarms == 0 ? "Correct" : numCaught == 0 && falseAlarms == 0 ? "NoResponse" : "Incorrect");
        }
    }
}
