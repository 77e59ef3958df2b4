/*
 * Tutorial task whose logger finalization does nothing, so repeated calls write nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using BGC.Audio;
using BGC.UI.Panels;
using BGC.Utility;
using EFMat;
using ZENTANOR;
using TaskPattern;

namespace EFMatRuleSwitch
{
    public class EFMatRuleSwitchTutorialTask : EFMatTutorialTask
    {
        protected override void FinalizeLoggers(){} //can get called more then once
    }
}
