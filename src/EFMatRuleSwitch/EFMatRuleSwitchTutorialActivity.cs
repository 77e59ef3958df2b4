/*
 * Rule-switch tutorial activity that creates the rule-switch tutorial view and plays it straight
 * away, writing a debug log line first.
 */
using UnityEngine;
using EFMat;
using ZENTANOR;
using BGC.Audio;
using BGC.MonoBehaviours.UI.Widgets;
using BGC.UI.Panels;
using BGC.Utility;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchTutorialActivity : EFMatTutorialActivity
    {
        protected override void PlayTutorial()
        {
			Debug.Log("[EFMatRuleSwitchTutorialActivity] PlayTutorial\n");
            _tutorialView.Play();
        }

        protected override EFMatTutorialView CreateTutorialView()
        {
            return new EFMatRuleSwitchTutorialView();
        }
    }
}
