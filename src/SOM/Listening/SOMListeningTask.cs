using System.Collections;
using LightJson;
using SOM.Core;

namespace SOM.Listening
{
    public class SOMListeningTaskConfig : SomTaskConfig
    {
        public string ContinueButtonLabel;
    }

    public class SOMListeningTaskControllerConfig : SomTaskControllerConfig<SOMListeningTaskConfig>
    {
    }

    public class SOMListeningTaskControllerViewElements : SomTaskControllerViewElements
    {
    }

    /// <summary>
    /// Each trial plays its song with a button for each of its instruments: a tap on one has that
    /// instrument play alone, another brings back the band. After the song the continue button,
    /// labelled as the stage says, ends the trial. Listening has no right answer: the trial's row
    /// holds its taps.
    /// </summary>
    public class SOMListeningTaskController : SomTaskController<SOMListeningTaskConfig>
    {
        private int _solo = -1;

        protected override string TaskName => "SOMListening";

        protected override SomTaskType TaskType => SomTaskType.Listening;

        protected override float Volume(int trackIndex, int buttonIndex) =>
            _solo < 0 || buttonIndex < 0 || buttonIndex == _solo ? base.Volume(trackIndex, buttonIndex) : -80f;

        protected override IEnumerator RunTrial(JsonObject trial, JsonObject row)
        {
            JsonArray buttons = trial["Buttons"].AsJsonArray;
            var taps = new JsonArray();
            yield return CreateInstrumentButtons(trial, true);
            Stage.ButtonManager.AddListener(i =>
            {
                _solo = _solo == i ? -1 : i;
                taps.Add(new JsonObject { { "Button", buttons[i] }, { "SongTime", SongTime } });
            });
            Stage.OnTrialStart();
            yield return PlaySong(trial["Song"].AsString);
            Stage.OnTrialResponseWindowFinishing();
            _solo = -1;
            yield return Continue(null, _config.ContinueButtonLabel);
            row.Add("Song", trial["Song"]).Add("Taps", taps);
        }
    }
}
