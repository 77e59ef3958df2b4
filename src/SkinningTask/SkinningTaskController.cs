/*
 * Runs a skinning stage: one trial on the skin's view elements. The prompt names one of the
 * choices, drawn at random, and the choice tapped is evaluated against it; its feedback shows as
 * the stage's feedback settings say, for the feedback duration. The trial is a row of the
 * "SkinningTask" part log, its result goes to the battery log, and the choice and whether it was
 * right are kept in the script context as SkinningTaskChoice and SkinningTaskIsCorrect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BGC.Scripting;
using BGC.Utility;
using LightJson;
using NewMuri;
using Stimuli;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace SkinningTask
{
    /// <summary>
    /// What the task's logs take: the stage, its assessment and the script context.
    /// </summary>
    public class SkinningTaskBuilderConfig
    {
        public SkinningTaskStageInfo StageInfo { get; }
        public AssessmentInfo AssessmentInfo { get; }
        public GlobalRuntimeContext ScriptContext { get; }

        public SkinningTaskBuilderConfig(SkinningTaskStageInfo stageInfo, AssessmentInfo assessmentInfo, GlobalRuntimeContext scriptContext)
        {
            StageInfo = stageInfo;
            AssessmentInfo = assessmentInfo;
            ScriptContext = scriptContext;
        }
    }

    public class SkinningTaskConfig : ITaskConfig
    {
        public SkinningTaskBuilderConfig BuilderConfig { get; set; }

        /// <summary>
        /// Seconds.
        /// </summary>
        public float FeedbackDuration { get; set; }
        public MuriFeedbackSettings FeedbackSettings { get; set; }
    }

    public class SkinningTaskControllerConfig
    {
        public SkinningTaskControllerViewElements viewElements;
        public SkinningTaskConfig taskConfig;
    }

    /// <summary>
    /// The skinned screen: the prompt, the choices (each known by its name) and the feedback.
    /// </summary>
    public class SkinningTaskControllerViewElements : MonoBehaviour, ITaskViewElements
    {
        public Text prompt;
        public List<Button> choices;
        public MuriFeedbackViewElements feedbackViewElements;
    }

    public class SkinningTaskController : ITaskController
    {
        private SkinningTaskControllerViewElements _view;
        private SkinningTaskConfig _config;

        public ITaskController Configure(SkinningTaskControllerConfig config)
        {
            _view = config.viewElements;
            _config = config.taskConfig;
            return this;
        }

        public void Begin(Action<ITaskController> done) => _view.StartCoroutine(Run(done));

        private IEnumerator Run(Action<ITaskController> done)
        {
            SkinningTaskBuilderConfig builderConfig = _config.BuilderConfig;
            GeneralPartLog log = LogManager.CreateGeneralLog("SkinningTask", builderConfig.StageInfo.Serialize(), builderConfig.ScriptContext.Serialize());
            double start = Epoch.Time;
            _view.feedbackViewElements.HideElements();
            Button target = _view.choices[Random.Range(0, _view.choices.Count)];
            Button chosen = null;
            _view.prompt.text = $"Tap {target.name}";
            _view.prompt.gameObject.SetActive(true);
            foreach (Button choice in _view.choices)
            {
                choice.onClick.AddListener(() => chosen ??= choice);
                choice.gameObject.SetActive(true);
            }
            float onset = Time.time;
            yield return new WaitUntil(() => chosen != null);
            var output = new SkinningTaskTrialEvaluatorOutput { IsCorrect = chosen == target };
            float reactionTime = Time.time - onset;
            _view.prompt.gameObject.SetActive(false);
            _view.choices.ForEach(choice => choice.gameObject.SetActive(false));
            if (_config.FeedbackSettings.ShouldShowFeedback(output.IsCorrect))
            {
                _view.feedbackViewElements.ShowElement(output.IsCorrect, _config.FeedbackSettings.Emoji);
                yield return new WaitForSeconds(_config.FeedbackDuration);
                _view.feedbackViewElements.HideElements();
            }
            var row = new JsonObject
            {
                { "Event", "Trial" }, { "Target", target.name }, { "Choice", chosen.name }, { "IsCorrect", output.IsCorrect },
                { "ReactionTime", reactionTime }, { "Time", Epoch.Time }
            };
            log.LogJsonObject(row);
            LogManager.GetBatteryLog().LogJsonObject("SkinningTask", start, row);
            builderConfig.ScriptContext.SetValue("SkinningTaskChoice", chosen.name);
            builderConfig.ScriptContext.SetValue("SkinningTaskIsCorrect", output.IsCorrect);
            done?.Invoke(this);
        }
    }
}
