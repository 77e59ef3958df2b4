/*
 * The reading task: sentences at falling print sizes, read aloud. Each trial shows a sentence of
 * the task's data (picked by the stage's item selector; each once) with its letters at the height
 * that the size value source gives at the difficulty algorithm's level, as the display options
 * read it; on a screen the height in degrees becomes pixels through the device's size and the
 * viewing distance. The reader says when done (the done button) or the time to respond runs out;
 * then the examiner enters the errors. A sentence read without an error is right. The algorithm
 * moves with each trial until it is done or the sentences run out. Without an algorithm or a size
 * source (the VR stage's), the levels go one a sentence, at the print sizes of the reading chart:
 * 1.3 logMAR, then 0.1 smaller each. Each trial is a row of the part log; its end, with the
 * smallest size read and the fastest reading speed, goes to the battery log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ItemSelector;
using Algorithm.ValueSource;
using BGC.Scripting;
using BGC.Utility;
using Downloadable;
using LightJson;
using NewMuri.Core;
using Stimuli;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace NewMNRead
{
    public class NewMNReadTaskConfig : ITaskConfig
    {
        public NewMNReadTaskBuilderConfig BuilderConfig;
        public PartLoggingMeta LoggingMeta;
        public bool UseTutorial;
        public NewMNReadTaskStageInfo.ButtonLayout ButtonLayout;
        public DownloadableFileRaw RawDownloadedTaskData;
        public INewMNReadStimulusDisplayOptions StimulusDisplayOptions;
        public IItemSelector ItemSelector;
        /// <summary>
        /// The device's width and height in inches, and the viewing distance in centimetres.
        /// </summary>
        public float PhysicalWidth;
        public float PhysicalHeight;
        public float ViewingDistance;
        public IXRPsysScotomaProperties ScotomaProperties;
        public IValueSource SizeValueSource;
        public IAdaptiveDifficultyAlgorithm DifficultyAlgorithm;
        public bool VREnabled;
        public GeneralTaskTimingConfig TimingConfig;
    }

    /// <summary>
    /// What the task's builders take of its stage: the stage, the assessment it belongs to and the
    /// script context.
    /// </summary>
    public class NewMNReadTaskBuilderConfig
    {
        public readonly NewMNReadTaskStageInfo StageInfo;
        public readonly AssessmentInfo AssessmentInfo;
        public readonly GlobalRuntimeContext ScriptContext;

        public NewMNReadTaskBuilderConfig(NewMNReadTaskStageInfo stageInfo, AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext)
        {
            StageInfo = stageInfo;
            AssessmentInfo = assessmentInfo;
            ScriptContext = scriptContext;
        }
    }

    public class NewMNReadTaskControllerConfig
    {
        public NewMNReadTaskControllerViewElements viewElements;
        public NewMNReadTaskConfig taskConfig;
    }

    /// <summary>
    /// The reading screen: the instructions and their continue button, the sentence, the done
    /// button (placed as the stage's button layout says), the field that takes the errors, and the
    /// scotoma over the view.
    /// </summary>
    public class NewMNReadTaskControllerViewElements : MonoBehaviour
    {
        public Text instructions;
        public Button continueButton;
        public Text sentence;
        public Button doneButton;
        public InputField errorsField;
        public Image scotoma;
    }

    public class NewMNReadTaskController : ITaskController
    {
        private static readonly INewMNReadStimulusDisplayOptions ChartDisplay = new NewMNReadLogMARDisplayOption();

        private NewMNReadTaskControllerViewElements _view;
        private NewMNReadTaskConfig _config;
        private bool _pressed;
        private int? _errors;

        public ITaskController Configure(NewMNReadTaskControllerConfig config)
        {
            _view = config.viewElements;
            _config = config.taskConfig;
            return this;
        }

        public void Begin(Action<ITaskController> done)
        {
            Array.ForEach(new Component[] { _view.instructions, _view.continueButton, _view.sentence, _view.doneButton, _view.errorsField }, c => c.gameObject.SetActive(false));
            foreach (Button button in new[] { _view.continueButton, _view.doneButton })
            {
                button.onClick.AddListener(() =>
                {
                    _pressed = true;
                    button.gameObject.SetActive(false);
                });
            }
            _view.errorsField.onEndEdit.AddListener(text => _errors = int.TryParse(text, out int errors) && errors >= 0 ? errors : (int?)null);
            ((RectTransform)_view.doneButton.transform).anchoredPosition = _config.ButtonLayout switch
            {
                NewMNReadTaskStageInfo.ButtonLayout.TopRight => new Vector2(800f, 450f),
                NewMNReadTaskStageInfo.ButtonLayout.WideTop => new Vector2(0f, 450f),
                _ => new Vector2(0f, -450f)
            };
            IXRPsysScotomaProperties scotoma = _config.ScotomaProperties;
            _view.scotoma.gameObject.SetActive(scotoma?.UseScotoma == true);
            if (scotoma?.UseScotoma == true)
            {
                _view.scotoma.color = scotoma.Color;
                ((RectTransform)_view.scotoma.transform).sizeDelta = new Vector2((float)scotoma.ScotomaWidth, (float)scotoma.ScotomaHeight);
            }
            _view.StartCoroutine(Run(done));
        }

        private IEnumerator Run(Action<ITaskController> done)
        {
            string data = string.IsNullOrWhiteSpace(_config.RawDownloadedTaskData?.URL)
                ? Resources.Load<TextAsset>("NewMNRead/default").text
                : File.ReadAllText(_config.RawDownloadedTaskData.FilePath);
            List<string> sentences = JsonValue.Parse(data)["Sentences"].AsJsonArray.Select(s => s.AsString).ToList();
            IItemSelector selector = _config.ItemSelector;
            ((ItemSelectorBase)selector).SetNaturalCount(sentences.Count);
            selector.Initialize();
            IAdaptiveDifficultyAlgorithm algorithm = _config.DifficultyAlgorithm;
            Guid taskId = GlobalServiceProvider.GetResourceFromContext<Guid>(GlobalServiceProvider.GetContextId<NewMNReadTaskStageInfo>(), "taskId");
            IXRPsysScotomaProperties scotoma = _config.ScotomaProperties;
            GeneralPartLog log = LogManager.CreateGeneralLog("NewMNRead", _config.LoggingMeta.serializedBatteryStageInfo, _config.LoggingMeta.serializedScriptingContext,
                new JsonObject { { "TaskId", taskId.ToString() }, { "VR", _config.VREnabled }, { "Scotoma", scotoma?.UseScotoma != true ? JsonValue.Null :
                    new JsonObject { { "Width", scotoma.ScotomaWidth }, { "Height", scotoma.ScotomaHeight }, { "Color", scotoma.ColorString } } } });
            double start = Epoch.Time;
            if (_config.UseTutorial)
            {
                _view.instructions.text = "Read each sentence aloud, as quickly and as well as you can. Tap Done when you have read it.";
                yield return Press(_view.instructions, _view.continueButton, float.PositiveInfinity);
            }

            int trials = 0, correct = 0, timedOut = 0;
            double? smallestRead = null, fastest = null;
            while (trials < sentences.Count && algorithm?.IsDone() != true)
            {
                int difficulty = algorithm?.Difficulty ?? trials + 1;
                double size = _config.SizeValueSource?.GetValue() ?? 1.3 - 0.1 * (difficulty - 1);
                double degrees = (_config.SizeValueSource == null ? ChartDisplay : _config.StimulusDisplayOptions).CharacterHeightDegrees(size);
                string text = sentences[selector.GetNextItem()];
                _view.sentence.text = text;
                var row = new JsonObject { { "Event", "Trial" }, { "Trial", ++trials }, { "Difficulty", difficulty }, { "Size", size }, { "CharacterHeightDegrees", degrees }, { "Sentence", text } };
                if (!_config.VREnabled)
                {
                    // The letters' height on the screen: the span of the angle at the viewing
                    // distance, in pixels of a screen whose height is the device's.
                    double centimetres = 2.0 * _config.ViewingDistance * Math.Tan(degrees * Math.PI / 360.0);
                    _view.sentence.fontSize = Mathf.Max(1, (int)Math.Round(centimetres / (_config.PhysicalHeight * 2.54) * Screen.height));
                    row.Add("FontSize", _view.sentence.fontSize);
                }

                float shown = Time.time;
                yield return Press(_view.sentence, _view.doneButton, _config.TimingConfig.trialTimeoutTime);
                float seconds = Time.time - shown;
                bool read = _pressed;
                _errors = null;
                if (read)
                {
                    _view.errorsField.text = "";
                    _view.errorsField.gameObject.SetActive(true);
                    yield return new WaitUntil(() => _errors != null);
                    _view.errorsField.gameObject.SetActive(false);
                }
                int words = text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Length;
                bool isCorrect = read && _errors == 0;
                double? speed = read ? Math.Max(0, words - _errors.Value) * 60.0 / seconds : (double?)null;
                correct += isCorrect ? 1 : 0;
                timedOut += read ? 0 : 1;
                smallestRead = isCorrect ? Math.Min(size, smallestRead ?? size) : smallestRead;
                fastest = speed > (fastest ?? 0) ? speed : fastest;
                algorithm?.SubmitTrialResult(isCorrect);
                log.LogJsonObject(row.Add("ReadingTimeS", seconds).Add("Errors", _errors).Add("WordsPerMinute", speed).Add("TimedOut", !read)
                    .Add("IsCorrect", isCorrect).Add("Time", Epoch.Time));
            }

            JsonObject Summary() => new JsonObject
            {
                { "TotalTrials", trials }, { "NumCorrect", correct }, { "NumIncorrect", trials - correct - timedOut }, { "NoResponse", timedOut },
                { "FinalDifficulty", algorithm?.Difficulty }, { "SmallestSizeRead", smallestRead }, { "MaxWordsPerMinute", fastest }
            };
            log.LogJsonObject(Summary().Add("Event", "End").Add("Time", Epoch.Time));
            LogManager.GetBatteryLog().LogJsonObject("NewMNRead", start, Summary());
            done?.Invoke(this);
        }

        /// <summary>
        /// Shows the element and the button until the button is pressed (which hides it at once)
        /// or the seconds pass.
        /// </summary>
        private IEnumerator Press(Component shown, Button button, float seconds)
        {
            _pressed = false;
            shown.gameObject.SetActive(true);
            button.gameObject.SetActive(true);
            float closes = Time.time + seconds;
            yield return new WaitUntil(() => _pressed || Time.time >= closes);
            shown.gameObject.SetActive(false);
            button.gameObject.SetActive(false);
        }
    }
}
