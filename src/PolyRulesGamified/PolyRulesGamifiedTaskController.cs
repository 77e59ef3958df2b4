using PolyRules;

namespace PolyRulesGamified {
    /// <summary>
    /// The gamified PolyRules' controller, which its game scene runs; no game scene ships with the
    /// program, so it runs the task as the PolyRules controller does.
    /// </summary>
    public class PolyRulesGamifiedTaskController : PolyRulesTaskController { }

    public class PolyRulesGamifiedTaskControllerConfig : PolyRulesTaskControllerConfig { }
}
