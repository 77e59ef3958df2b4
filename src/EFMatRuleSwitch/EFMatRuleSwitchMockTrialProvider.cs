/*
 * Supplies the rule-switch mock trial view, logging each call and creating the view only on the
 * first call.
 */
using EFMat;
using UnityEngine;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchMockTrialProvider : MockTrialProvider
    {
        protected override void CreateView()
        {
			Debug.Log("[EFMatRuleSwitchMockTrialProvider] CreateView\n");
            if (View == null)
            {
                View = new EFMatRuleSwitchMockTrialView();
            }
        }
    }
}
