/*
 * The rule sets and trials of the task's data file.
 */
using System.Collections.Generic;
using LightJson;

namespace PolyRules {
    /// <summary>
    /// Two rules, each "When" a stimulus has some properties (an empty set fits any), choose its
    /// "Answer"; the first rule that fits the stimulus decides, and the two rules' answers are the
    /// candidates shown.
    /// </summary>
    public class PolyRulesRuleSet {
        public string Id;
        public List<PolyRulesPropertySet> conditions = new List<PolyRulesPropertySet>();
        public List<PolyRulesPropertySet> answers = new List<PolyRulesPropertySet>();

        public static PolyRulesRuleSet FromJson(JsonObject json) {
            var item = new PolyRulesRuleSet();
            foreach (var rule in json["Rules"].AsJsonArray) {
                item.conditions.Add(PolyRulesPropertySet.FromJson(rule["When"].AsJsonObject));
                item.answers.Add(PolyRulesPropertySet.FromJson(rule["Answer"].AsJsonObject));
            }
            return item;
        }

        /// <summary>
        /// The index of the answer for the stimulus, or -1 when no rule fits it.
        /// </summary>
        public int AnswerFor(ShapeBuildInstructions stimulus) => conditions.FindIndex(c => c.Matches(stimulus));
    }

    /// <summary>
    /// A trial: its rule set's id and the properties of its stimulus; either may be left to the
    /// data file's defaults.
    /// </summary>
    public class PolyRulesTrialDataConfig {
        public string ruleSetId;
        public PolyRulesPropertySet stimulus;

        public static PolyRulesTrialDataConfig FromJson(JsonObject json) {
            var item = new PolyRulesTrialDataConfig();
            foreach (var (key, value) in json) {
                switch (key) {
                    case "RuleSet":
                        item.ruleSetId = value.AsString;
                        break;
                    case "Stimulus":
                        item.stimulus = PolyRulesPropertySet.FromJson(value.AsJsonObject);
                        break;
                }
            }
            return item;
        }
    }
}
