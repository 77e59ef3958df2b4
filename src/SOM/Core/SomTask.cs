/*
 * What the SOM tasks (listening, music attention, match-to-sample) share. A task plays the trials
 * of its trial definitions (those the stage's trial list names, in its order, or all of them), on
 * the genre stage of the SOM scene that its view elements hold: the stage is set up for the genre
 * of the tracks' bundle, each trial plays songs of the tracks' manifest and takes its answers on
 * the scene's response buttons, and each trial is a row of the task's part log; its end, with the
 * counts of right, wrong and unanswered trials, goes to the battery log. A song's clip comes from
 * the tracks' bundle when it has been downloaded; otherwise the song plays silent for its length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BGC.Utility;
using LightJson;
using NewMuri.Core;
using SOM.Game;
using Stimuli;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace SOM.Core
{
    public enum SomTaskType
    {
        MART,
        SMET,
        Listening
    }

    /// <summary>
    /// A response button: the track of the instrument it stands for (or the answer it gives), the
    /// tracks it plays with, and its label (the track's, when it has none).
    /// </summary>
    public class SomResponseButtonConfig
    {
        public string instrumentConfigKey;
        public List<string> associatedTrackIds = new List<string>();
        public string label;
    }

    /// <summary>
    /// The buttons an activity will show, whose instruments load before it begins.
    /// </summary>
    public class SomActivitySetupCoordinator
    {
        public List<string> buttonInstrumentConfigKeys = new List<string>();
    }

    /// <summary>
    /// Seconds before the first trial, between trials and of feedback, and of the response window.
    /// </summary>
    public class SomTimingConfig : GeneralTaskTimingConfig
    {
        public float firstITIDuration;
        public float itiDuration;
        public float feedbackDuration;
    }

    public abstract class SomTaskConfig : ITaskConfig
    {
        public PartLoggingMeta LoggingMeta;
        public SOMDownloadableAssetBundle TracksAssetBundle;
        public JsonValue TracksManifestJson;
        public JsonValue TrialDefinitionsJson;
        public bool TutorialMode;
        public SomTimingConfig TimingConfig;
        public List<string> Trials;
    }

    /// <summary>
    /// The task's scene: the SOM stage scene, the songs' audio source, a message (a trial's
    /// instructions or feedback) and the continue button.
    /// </summary>
    public class SomTaskControllerViewElements : MonoBehaviour
    {
        public StageManager stageManager;
        public AudioSource audioSource;
        public Text message;
        public Button continueButton;
    }

    public class SomTaskControllerConfig<TConfig>
    {
        public SomTaskControllerViewElements viewElements;
        public TConfig taskConfig;
    }

    public abstract class SomTaskController<TConfig> : ITaskController where TConfig : SomTaskConfig
    {
        protected SomTaskControllerViewElements _view;
        protected TConfig _config;
        private Dictionary<string, JsonObject> _songs;
        private bool _bundleLoaded;
        private bool _continued;

        /// <summary>
        /// Seconds since the song playing began; negative while none plays.
        /// </summary>
        protected float SongTime { get; private set; } = -1f;

        protected StageManager Stage => _view.stageManager;

        public ITaskController Configure(SomTaskControllerConfig<TConfig> config)
        {
            _view = config.viewElements;
            _config = config.taskConfig;
            return this;
        }

        /// <summary>
        /// The name of the task's logs.
        /// </summary>
        protected abstract string TaskName { get; }

        protected abstract SomTaskType TaskType { get; }

        /// <summary>
        /// Plays the trial and takes its answers, writing them into the row, with its "Outcome":
        /// Correct, Incorrect or NoResponse (none where a trial has no right answer).
        /// </summary>
        protected abstract IEnumerator RunTrial(JsonObject trial, JsonObject row);

        /// <summary>
        /// The volume (in dB) of a track of the song playing, as the instrument of a button hears
        /// it: full while the song plays, silent otherwise.
        /// </summary>
        protected virtual float Volume(int trackIndex, int buttonIndex) => SongTime >= 0f ? 0f : -80f;

        public void Begin(Action<ITaskController> done)
        {
            _view.message.gameObject.SetActive(false);
            _view.continueButton.gameObject.SetActive(false);
            _view.continueButton.onClick.AddListener(() =>
            {
                _continued = true;
                _view.continueButton.gameObject.SetActive(false);
            });
            _view.StartCoroutine(Run(done));
        }

        private IEnumerator Run(Action<ITaskController> done)
        {
            _songs = _config.TracksManifestJson["Tracks"].AsJsonArray.Select(t => t.AsJsonObject).ToDictionary(t => t["Id"].AsString);
            List<JsonObject> definitions = _config.TrialDefinitionsJson["Trials"].AsJsonArray.Select(t => t.AsJsonObject).ToList();
            List<JsonObject> trials = _config.Trials == null ? definitions : _config.Trials.Select(id => definitions.First(t => t["Id"].AsString == id)).ToList();
            _bundleLoaded = !string.IsNullOrWhiteSpace(_config.TracksAssetBundle.DownloadPath) && _config.TracksAssetBundle.LoadBundle();

            Stage.SetupStage(_config.TracksAssetBundle.GetGenreCode(), Volume);
            Stage.SetupActivity(new SomActivitySetupCoordinator
            {
                buttonInstrumentConfigKeys = trials.SelectMany(t => t["Buttons"].AsJsonArray?.Select(b => b.AsString) ?? new string[0]).ToList()
            });
            Stage.CreateButtonManagerIfNotExist(TaskType);
            bool entered = false;
            Stage.TransitionIntoTask(() => entered = true);
            yield return new WaitUntil(() => entered);

            GeneralPartLog log = LogManager.CreateGeneralLog(TaskName, _config.LoggingMeta.serializedBatteryStageInfo, _config.LoggingMeta.serializedScriptingContext);
            double start = Epoch.Time;
            var outcomes = new List<string>();
            yield return new WaitForSeconds(_config.TimingConfig.firstITIDuration);
            foreach (JsonObject trial in trials)
            {
                Stage.ResetForNewTrial();
                Stage.OnNewTrial();
                if (_config.TutorialMode && trial["Instructions"].IsString)
                {
                    Stage.OnShowInstructions();
                    yield return Continue(trial["Instructions"].AsString, "Continue");
                }
                var row = new JsonObject { { "Event", "Trial" }, { "Trial", outcomes.Count + 1 }, { "Id", trial["Id"].AsString } };
                yield return RunTrial(trial, row);
                Stage.OnTrialDismiss();
                _view.message.gameObject.SetActive(false);
                outcomes.Add(row["Outcome"].AsString);
                log.LogJsonObject(row.Add("Time", Epoch.Time));
                yield return new WaitForSeconds(_config.TimingConfig.itiDuration);
            }

            bool left = false;
            Stage.TransitionOutFromTask(() => left = true);
            yield return new WaitUntil(() => left);
            Stage.TeardownStage();
            JsonObject Summary() => new JsonObject
            {
                { "TotalTrials", outcomes.Count },
                { "NumCorrect", outcomes.Count(o => o == "Correct") },
                { "NumIncorrect", outcomes.Count(o => o == "Incorrect") },
                { "NoResponse", outcomes.Count(o => o == "NoResponse") }
            };
            log.LogJsonObject(Summary().Add("Event", "End").Add("Time", Epoch.Time));
            LogManager.GetBatteryLog().LogJsonObject(TaskName, start, Summary());
            done?.Invoke(this);
        }

        /// <summary>
        /// Makes the trial's buttons, each standing for the instrument that plays its track, and
        /// has their instruments step forward to them; the buttons take taps once the trial starts.
        /// </summary>
        protected IEnumerator CreateInstrumentButtons(JsonObject trial, bool filterVolumeByButton)
        {
            List<SomResponseButtonConfig> buttons = trial["Buttons"].AsJsonArray.Select(b => new SomResponseButtonConfig
            {
                instrumentConfigKey = b.AsString,
                associatedTrackIds = new List<string> { b.AsString }
            }).ToList();
            yield return Stage.CreateButtonsRoutine(buttons, filterVolumeByButton);
        }

        /// <summary>
        /// Plays the song to its end, moving the stage's timeline with it, or until endEarly says
        /// so, then fading it out over fadeSeconds.
        /// </summary>
        protected IEnumerator PlaySong(string songId, Func<bool> endEarly = null, float fadeSeconds = 0f)
        {
            JsonObject song = _songs[songId];
            AudioSource source = _view.audioSource;
            source.clip = _bundleLoaded ? _config.TracksAssetBundle.LoadAsset<AudioClip>(song["Clip"].AsString) : null;
            source.volume = 1f;
            source.Play();
            float duration = (float)song["Duration"].AsNumber;
            for (SongTime = 0f; SongTime < duration && endEarly?.Invoke() != true; SongTime += Time.deltaTime)
            {
                Stage.SetTimelineCurrentTime(SongTime);
                yield return null;
            }
            for (float faded = 0f; faded < fadeSeconds && SongTime < duration; faded += Time.deltaTime, SongTime += Time.deltaTime)
            {
                source.volume = 1f - faded / fadeSeconds;
                Stage.SetTimelineCurrentTime(SongTime);
                yield return null;
            }
            source.Stop();
            SongTime = -1f;
        }

        protected float SongDuration(string songId) => (float)_songs[songId]["Duration"].AsNumber;

        /// <summary>
        /// Shows the message, if any, and the continue button, labelled, until the button is
        /// tapped, which hides it at once.
        /// </summary>
        protected IEnumerator Continue(string message, string label)
        {
            _view.message.text = message;
            _view.message.gameObject.SetActive(message != null);
            _view.continueButton.GetComponentInChildren<Text>(true).text = label;
            _view.continueButton.gameObject.SetActive(true);
            _continued = false;
            yield return new WaitUntil(() => _continued);
            _view.message.gameObject.SetActive(false);
        }

        /// <summary>
        /// Shows the message for the feedback's duration.
        /// </summary>
        protected IEnumerator ShowFeedback(string message)
        {
            _view.message.text = message;
            _view.message.gameObject.SetActive(true);
            yield return new WaitForSeconds(_config.TimingConfig.feedbackDuration);
            _view.message.gameObject.SetActive(false);
        }
    }
}
