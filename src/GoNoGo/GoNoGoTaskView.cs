/*
 * The go/no-go screen. The task view frames the task and shows each trial's feedback; the
 * response view runs a trial: it shows the rule, then the collectible after its appear time, for
 * its visible duration, and takes a tap on the collect button within its response duration; a nav
 * stimulus shows its directions from the trial's start and takes them on the direction buttons,
 * in order, within its response duration. The trial's response is done once both are answered or
 * their time is up.
 */
using System;
using BGC.Utility;
using Cysharp.Threading.Tasks;
using EFMat;
using PolyRules;
using TaskPattern;
using TMPro;
using UnityEngine;

namespace GoNoGo
{
    public class GoNoGoTaskView : GeneralTaskView, ITaskTrialFeedback
    {
        /// <summary>
        /// Null when the view's elements are not GoNoGoTaskViewElements, since the cast uses as.
        /// </summary>
        public GoNoGoTaskViewElements GetElements => Elements as GoNoGoTaskViewElements;

        /// <summary>
        /// Shows whether the trial was right for the feedback duration, then goes on.
        /// </summary>
        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            // The properties must be GoNoGoTaskFeedbackProperties, or the cast throws.
            var feedback = (GoNoGoTaskFeedbackProperties)properties;
            GoNoGoTaskFeedbackViewElements elements = GetElements.feedbackViewElements;
            // The nav answer counts only when the trial had one: with CollectibleCorrect true and
            // HasNavResult false the trial shows as correct whatever NavCorrect holds.
            bool correct = feedback.CollectibleCorrect && (!feedback.HasNavResult || feedback.NavCorrect);
            elements.correct.gameObject.SetActive(correct);
            elements.incorrect.gameObject.SetActive(!correct);
            elements.container.gameObject.SetActive(true);
            // The feedback stays up for the timing config's feedback duration; only then is the
            // container hidden and done called with this view.
            RunAfterDelay(elements.timingConfig.feedbackDuration, () =>
            {
                elements.container.gameObject.SetActive(false);
                done(this);
            }).Forget();
        }

        protected override bool DoDismiss()
        {
            GetElements.feedbackViewElements.container.gameObject.SetActive(false);
            return false;
        }
    }

    public class GoNoGoTaskResponseView : GeneralTaskResponseView, IGoNoGoResponseSource
    {
        private GoNoGoTaskViewElements _elements => Elements as GoNoGoTaskViewElements;
        private GoNoGoTaskResponseViewConfig _config => Config as GoNoGoTaskResponseViewConfig;
        /// <summary>
        /// A new array on each access; the button at index i reports (GoNoGoDirection)i in
        /// AddListeners, so this order must match the enum's order.
        /// </summary>
        private GoNoGoTaskResponseViewButton[] NavButtons => new[] { _elements.upButton, _elements.rightButton, _elements.downButton, _elements.leftButton };

        private GoNoGoCollectibleResponse _collectibleResponse;
        private GoNoGoNavResponse _navResponse;
        /// <summary>
        /// How many directions the current nav stimulus has; the nav answer is complete once that
        /// many have been entered.
        /// </summary>
        private int _navLength;
        /// <summary>
        /// Each open flag clears once, by a tap, an entry or its timeout, whichever comes first.
        /// </summary>
        private bool _collectibleOpen;
        private bool _navOpen;

        /// <summary>
        /// Counts the trials presented, so that a wait begun in an earlier trial is ignored.
        /// </summary>
        private int _trial;

        public GoNoGoCollectibleResponse GetCollectibleResponse() => _collectibleResponse;

        public GoNoGoNavResponse GetNavResponse() => _navResponse;

        protected override bool DoPresent()
        {
            // The value captured here is what After compares against later, so waits from a
            // previous trial do nothing.
            int trial = ++_trial;
            GoNoGoTaskDatasetItem item = _config.Item;
            // Every button starts disabled and is enabled only when its part of the trial opens.
            SetInteractable(false);
            _elements.collectible.gameObject.SetActive(false);
            _elements.ruleText.text = _config.RuleText;
            _collectibleResponse = new GoNoGoCollectibleResponse();
            _collectibleOpen = true;
            _navResponse = null;
            // A negative NavIndex means the trial has no nav stimulus; _navResponse then stays
            // null and only the collectible decides when the response ends.
            _navOpen = item.NavIndex >= 0;
            if (_navOpen)
            {
                GoNoGoNavigationStimulus nav = item.SharedNavStimuli[item.NavIndex];
                // The nav stimulus shows from the trial's start, so its appear time is taken now.
                _navResponse = new GoNoGoNavResponse { Index = nav.Index, AppearTimeEpoch = Epoch.Time };
                _navLength = nav.Directions.Count;
                _elements.navText.text = string.Join(" ", nav.Directions);
                _elements.navText.gameObject.SetActive(true);
                Array.ForEach(NavButtons, b => b.ToggleInteractable(true));
                // If the time runs out first, EndNav runs with ResponseTimeEpoch still -1.
                After(trial, nav.ResponseDuration, EndNav);
            }
            // The nested waits count from the collectible's appearance: with AppearTime 1,
            // VisibleDuration 0.5 and ResponseDuration 2, it shows at 1, hides at 1.5 and stops
            // taking taps at 3.
            After(trial, item.Timing.AppearTime, () =>
            {
                _elements.collectible.Build(item.Collectible);
                _elements.collectible.gameObject.SetActive(true);
                _collectibleResponse.AppearTimeEpoch = Epoch.Time;
                _elements.collectButton.ToggleInteractable(true);
                After(trial, item.Timing.VisibleDuration, () => _elements.collectible.gameObject.SetActive(false));
                After(trial, item.Timing.ResponseDuration, EndCollectible);
            });
            return false;
        }

        protected override bool DoDismiss()
        {
            // Bumping the counter turns every pending wait of the dismissed trial into a no-op.
            _trial++;
            SetInteractable(false);
            _elements.collectible.gameObject.SetActive(false);
            _elements.navText.gameObject.SetActive(false);
            return false;
        }

        protected override void AddListeners()
        {
            // Removing first keeps repeated calls from stacking handlers on the buttons.
            RemoveListeners();
            _elements.collectButton.AddListeners(Collect);
            for (int i = 0; i < NavButtons.Length; i++)
            {
                // A fresh local per pass, so each closure keeps its own direction.
                var direction = (GoNoGoDirection)i;
                NavButtons[i].AddListeners(() => Navigate(direction));
            }
        }

        protected override void RemoveListeners()
        {
            _elements.collectButton.RemoveAllListeners();
            Array.ForEach(NavButtons, b => b.RemoveAllListeners());
        }

        private void After(int trial, double seconds, Action action)
        {
            RunAfterDelay((float)seconds, () =>
            {
                // Only the trial that started the wait may act on it.
                if (trial == _trial)
                {
                    action();
                }
            }).Forget();
        }

        private void SetInteractable(bool interactable)
        {
            _elements.collectButton.ToggleInteractable(interactable);
            Array.ForEach(NavButtons, b => b.ToggleInteractable(interactable));
        }

        private void Collect()
        {
            _collectibleResponse.ResponseTimeEpoch = Epoch.Time;
            EndCollectible();
        }

        private void EndCollectible()
        {
            // A tap and the timeout can both arrive; the flag lets only the first one end the
            // collectible and check for the end.
            if (!_collectibleOpen)
            {
                return;
            }
            _collectibleOpen = false;
            _elements.collectButton.ToggleInteractable(false);
            _elements.collectible.gameObject.SetActive(false);
            EndIfAnswered();
        }

        private void Navigate(GoNoGoDirection direction)
        {
            // Entries are kept in the order pressed and are not checked against the stimulus here;
            // any direction counts toward the length.
            _navResponse.Directions.Add(direction);
            if (_navResponse.Directions.Count == _navLength)
            {
                _navResponse.ResponseTimeEpoch = Epoch.Time;
                EndNav();
            }
        }

        private void EndNav()
        {
            if (!_navOpen)
            {
                return;
            }
            _navOpen = false;
            Array.ForEach(NavButtons, b => b.ToggleInteractable(false));
            _elements.navText.gameObject.SetActive(false);
            EndIfAnswered();
        }

        private void EndIfAnswered()
        {
            // Both parts must be closed, so ResponseDone is called once per trial, by whichever
            // part ends last.
            if (!_collectibleOpen && !_navOpen)
            {
                ResponseDone();
            }
        }
    }

    /// <summary>
    /// The trial's item, and the rule's text; ShouldResetForRemedial marks a remedial task's trial.
    /// </summary>
    public class GoNoGoTaskResponseViewConfig : ITaskViewConfig
    {
        public GoNoGoTaskDatasetItem Item;
        public string RuleText;
        public bool ShouldResetForRemedial;
    }

    public class GoNoGoTaskViewElements : MonoBehaviour, ITaskViewElements
    {
        public TMP_Text ruleText;
        public Shape collectible;
        public GoNoGoTaskResponseViewButton collectButton;
        public TMP_Text navText;
        public GoNoGoTaskResponseViewButton upButton;
        public GoNoGoTaskResponseViewButton rightButton;
        public GoNoGoTaskResponseViewButton downButton;
        public GoNoGoTaskResponseViewButton leftButton;
        public GoNoGoTaskFeedbackViewElements feedbackViewElements;
        public EFMatRemedialSplashViewElements remedialSplashViewElements;
    }
}
