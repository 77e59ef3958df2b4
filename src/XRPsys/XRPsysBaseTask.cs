/*
 * The XRPsys base task, the template of the others: one trial, whose stimulus points left or
 * right, answered by a tap on that side, without an eye tracker.
 */
using System.Collections;
using LightJson;
using Stimuli;

namespace XRPsys
{
    /// <summary>
    /// The template's settings: it has none of its own yet.
    /// </summary>
    public class XRPsysBaseTaskConfig
    {
    }

    public class XRPsysBaseTaskControllerConfig : XRPsysTaskControllerConfig<XRPsysBaseTaskConfig>
    {
    }

    public class XRPsysBaseTaskControllerViewElements : XRPsysTaskViewElements
    {
    }

    public class XRPsysBaseTaskController : XRPsysTaskController<XRPsysBaseStageInfo, XRPsysBaseTaskConfig>
    {
        protected override string TaskName => "XRPsysBase";

        protected override bool HasNextTrial() => _trials == 0;

        protected override IEnumerator RunTrial(JsonObject row)
        {
            bool left = NextIsLeft(1, 1);
            _view.stimulus.text = $"Arrow pointing {Side(left)}";
            return AwaitAnswer(row, left, float.PositiveInfinity);
        }
    }
}
