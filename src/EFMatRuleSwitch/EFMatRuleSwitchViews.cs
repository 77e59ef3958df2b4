/*
 * The rule-switch trial's views. The stimulus view shows the trial's rule, the letter and the
 * number, and the two cards, until the trial's feedback, which waits out the pause between
 * trials. The answer is the congruency task's left or right button, under the cards.
 */
using System;
using EFMat;
using EFMatCongruency;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchStimulusView : GeneralTaskView, ITaskTrialFeedback
    {
        private EFMatRuleSwitchStimulusViewElements _elements => Elements as EFMatRuleSwitchStimulusViewElements;
        private EFMatCongruencyStimulusViewConfig _config => Config as EFMatCongruencyStimulusViewConfig;

        protected override bool DoPresent()
        {
            EFMatCongruencyDatasetItem item = _config.item;
            string[] cards = (_config.taskConfig as EFMatRuleSwitchTaskConfig).cards;
            _elements.container.gameObject.SetActive(true);
            _elements.stimViewElements.label.text = item.letterNumTrialType.ToString();
            _elements.stimViewElements.value.text = item.problemValueStimA + item.problemValueStimB;
            _elements.cardA.text = cards[0];
            _elements.cardB.text = cards[1];
            return false;
        }

        protected override bool DoDismiss()
        {
            DismissStims();
            return false;
        }

        protected void DismissStims()
        {
            CancelCoroutines();
            _elements.container.gameObject.SetActive(false);
        }

        public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
        {
            DismissStims();
            RunAfterDelay((properties as EFMatCongruencyFeedbackProperties).timingConfig.itiTime, () => done(this)).Forget();
        }
    }

    public class EFMatRuleSwitchStimulusViewElements : MonoBehaviour, ITaskViewElements
    {
        public Transform container;
        public EFMatRuleSwitchStimViewElements stimViewElements;
        public TMP_Text cardA;
        public TMP_Text cardB;
    }

    /// <summary>
    /// The stimulus: its image, the rule's label and the value shown.
    /// </summary>
    public class EFMatRuleSwitchStimViewElements : MonoBehaviour
    {
        public Image image;
        public TMP_Text label;
        public TMP_Text value;
    }

    /// <summary>
    /// The congruency task's left and right buttons, which answer for the cards A and B.
    /// </summary>
    public class EFMatRuleSwitchResponseViewElements : EFMatCongruencyResponseViewElements
    {
        public Button responseA => leftButton;
        public Button responseB => rightButton;
    }

    public class EFMatRuleSwitchTutorialView : EFMatTutorialActivityView
    {
    }
}
