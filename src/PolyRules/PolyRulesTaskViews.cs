/*
 * A PolyRules trial's views. The stimulus view shows the rule set's name as a cue for the cue
 * time, and the stimulus for the stimulus display time. The response view shows the two answers in
 * their places and takes one, by the input method, then shows the trial's feedback.
 */
using System;
using Cysharp.Threading.Tasks;
using TaskPattern;

namespace PolyRules {
    /// <summary>
    /// Shows the rule set's name and the stimulus together, then hides each on its own timer, with
    /// both timers counted from the moment of presenting.
    /// </summary>
    public class PolyRulesTaskStimulusView : GeneralTaskView {
        private PolyRulesTaskControllerViewElements _elements => Elements as PolyRulesTaskControllerViewElements;
        private PolyRulesTaskViewConfig _config => Config as PolyRulesTaskViewConfig;

        /// <summary>
        /// Counts the trials presented, so that a wait begun in an earlier trial is ignored.
        /// </summary>
        private int _trial;

        protected override bool DoPresent() {
            // The trial number captured here lets each delayed hide check that no later present or
            // dismiss has happened; if one has, the hide does nothing and cannot blank a newer
            // trial's cue or stimulus.
            int trial = ++_trial;
            _elements.ruleSetText.text = _config.Item.RuleSet.Id;
            _elements.ruleSetText.gameObject.SetActive(true);
            _elements.stimulus.Build(_config.Item.Stimulus);
            _elements.stimulus.gameObject.SetActive(true);
            // The delays are not awaited, so DoPresent returns at once, and the cue and stimulus
            // timers run side by side rather than one after the other.
            RunAfterDelay(_config.TaskConfig.TimingConfig.cueTime, () => {
                if (trial == _trial) { _elements.ruleSetText.gameObject.SetActive(false); }
            }).Forget();
            RunAfterDelay(_config.TaskConfig.TimingConfig.stimDisplayTime, () => {
                if (trial == _trial) { _elements.stimulus.gameObject.SetActive(false); }
            }).Forget();
            return false;
        }

        protected override bool DoDismiss() {
            // Bumping the count voids any hide still pending from the trial being dismissed, so it
            // cannot act during the next trial.
            _trial++;
            _elements.ruleSetText.gameObject.SetActive(false);
            _elements.stimulus.gameObject.SetActive(false);
            return false;
        }
    }

    public class PolyRulesTaskResponseView : GeneralTaskResponseView, ITaskTrialFeedback {
        private PolyRulesTaskControllerViewElements _elements => Elements as PolyRulesTaskControllerViewElements;
        private PolyRulesTaskViewConfig _config => Config as PolyRulesTaskViewConfig;
        /// <summary>
        /// A new array is built on each access, with answer1 at index 0 and answer2 at index 1 to
        /// match the handlers in _pressed.
        /// </summary>
        private PolyRulesTaskResponseItemView[] Items => new[] { _elements.answer1, _elements.answer2 };
        private readonly Action[] _pressed;

        public PolyRulesTaskResponseView() {
            // The handlers are made once so that the same delegate instances can be taken off with
            // -= later.
            _pressed = new Action[] { () => TappedButton(0), () => TappedButton(1) };
        }

        protected override bool DoPresent() {
            Build(_elements.answer1, _config.Item.Answer1);
            Build(_elements.answer2, _config.Item.Answer2);
            SetInteractable(true);
            return false;
        }

        protected override bool DoDismiss() {
            SetInteractable(false);
            return false;
        }

        protected override void AddListeners() {
            // Clearing first means calling AddListeners again never leaves a button with two
            // handlers.
            RemoveListeners();
            for (int i = 0; i < Items.Length; i++) {
                if (_config.TaskConfig.InputMethod == PolyRulesInputMethod.Press) {
                    Items[i].PointerDown += _pressed[i];
                } else {
                    // Invoke as a method group makes a new delegate each time, so these are
                    // removed with RemoveAllListeners rather than one by one.
                    Items[i].button.onClick.AddListener(_pressed[i].Invoke);
                }
            }
        }

        protected override void RemoveListeners() {
            for (int i = 0; i < Items.Length; i++) {
                Items[i].PointerDown -= _pressed[i];
                // Both kinds are removed whatever the input method, so none is left behind if the
                // method changed since listeners were added.
                Items[i].button.onClick.RemoveAllListeners();
            }
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done) {
            // The cast throws if the properties are of any other type.
            var feedback = (PolyRulesTaskFeedbackProperties) properties;
            SetInteractable(false);
            _elements.feedbackAnimator.ShowFeedback(feedback.IsCorrect, feedback.TimedOut, feedback.TimingConfig.feedbackTime);
            // The done callback runs after the same feedbackTime that the animator is given.
            RunAfterDelay(feedback.TimingConfig.feedbackTime, () => done(this)).Forget();
        }

        private static void Build(PolyRulesTaskResponseItemView item, ShapeBuildInstructions answer) {
            item.shape.Build(answer);
            if (item.altShape != null) { item.altShape.Build(answer); }
        }

        private void SetInteractable(bool interactable) {
            Array.ForEach(Items, item => item.button.interactable = interactable);
        }
    }

    public class PolyRulesTaskViewConfig : ITaskViewConfig {
        public PolyRulesTaskViewItemConfig Item;
        public PolyRulesTaskConfig TaskConfig;
    }
}
