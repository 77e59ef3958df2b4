/*
 * Turns the task's JSON configuration into plain objects: intro texts, named rule sets, a default
 * shape, default and per-trial data, and an optional randomisation block.
 * PolyRulesTrialDataConfigSet.FromJson walks the top-level keys and passes each sub-object to the
 * matching FromJson of the rule set, property set, trial data or generator config, so the whole
 * set is built in one pass. Keys that match no case are ignored. Keys that are absent leave their
 * field at its initial value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Utility;
using LightJson;

namespace PolyRules {
    /// <summary>
    /// Only the two collections start non-null. Code that reads defaultShape, defaultTrialData,
    /// generatorConfig or the intro texts must allow for null when that key was missing.
    /// </summary>
    public class PolyRulesTrialDataConfigSet {
        public string introText1;
        public string introText2;
        
        public Dictionary<string, PolyRulesRuleSet> ruleSets = new Dictionary<string, PolyRulesRuleSet>();
        public PolyRulesPropertySet defaultShape;
        
        public PolyRulesTrialDataConfig defaultTrialData;
        public List<PolyRulesTrialDataConfig> trialData = new List<PolyRulesTrialDataConfig>();

        public PolyRulesTrialGeneratorConfig generatorConfig;

        public static PolyRulesTrialDataConfigSet FromJson(JsonObject json) {
            var item = new PolyRulesTrialDataConfigSet();
            foreach (var (key, value) in json) {
                switch (key) {
                    case "IntroText1":
                        item.introText1 = value.AsString;
                        break;
                    case "IntroText2":
                        item.introText2 = value.AsString;
                        break;
                    case "RuleSets":
                        // Each rule set is keyed by its JSON property name, and that name is also
                        // written into its Id so the object knows its own key. Dictionary.Add
                        // would throw if an id already present were added again.
                        foreach (var (ruleId, rule) in value.AsJsonObject) {
                            var ruleset = PolyRulesRuleSet.FromJson(rule.AsJsonObject);
                            ruleset.Id = ruleId;
                            item.ruleSets.Add(ruleId, ruleset);
                        }
                        break;
                    case "DefaultShape":
                        item.defaultShape = PolyRulesPropertySet.FromJson(value.AsJsonObject);
                        break;
                    case "DefaultTrialData":
                        item.defaultTrialData = PolyRulesTrialDataConfig.FromJson(value.AsJsonObject);
                        break;
                    case "TrialData":
                        // Trials are appended in array order, so the list keeps the order written
                        // in the JSON.
                        foreach (var trialData in value.AsJsonArray) {
                            item.trialData.Add(PolyRulesTrialDataConfig.FromJson(trialData.AsJsonObject));
                        }
                        break;
                    case "AddRandomization":
                        item.generatorConfig = PolyRulesTrialGeneratorConfig.FromJson(value.AsJsonObject);
                        break;
                }
            }

            return item;
        }
    }

    /// <summary>
    /// Rule set ids and the shape, colour, texture and size values to draw from when randomising.
    /// Any list whose key is absent stays null.
    /// </summary>
    public class PolyRulesTrialGeneratorConfig {
        public List<string> ruleSetIds;
        
        public List<PolyRulesShape> shapes;
        public List<PolyRulesColor> colors;
        public List<PolyRulesTexture> textures;
        public List<PolyRulesSize> sizes;

        public static PolyRulesTrialGeneratorConfig FromJson(JsonObject jsonObject) {
            var item = new PolyRulesTrialGeneratorConfig();
            
            foreach (var (key, value) in jsonObject) {
                switch (key) {
                    case "RuleSets":
                        item.ruleSetIds = value.AsJsonArray.Select((x) => x.AsString).ToList();
                        break;
                    case "Shapes":
                        item.shapes = value.AsJsonArray.Select(ParseEnum<PolyRulesShape>).ToList();
                        break;
                    case "Colors":
                        item.colors = value.AsJsonArray.Select(ParseEnum<PolyRulesColor>).ToList();
                        break;
                    case "Textures":
                        item.textures = value.AsJsonArray.Select(ParseEnum<PolyRulesTexture>).ToList();
                        break;
                    case "Sizes":
                        item.sizes = value.AsJsonArray.Select(ParseEnum<PolyRulesSize>).ToList();
                        break;
                }
            }

            return item;
        }

        /// <summary>
        /// Enum.TryParse parses the value by name. A string that does not parse yields default(T)
        /// rather than an error, so a misspelt entry still adds an item to the list.
        /// </summary>
        private static T ParseEnum<T>(JsonValue val) where T: struct, Enum {
            if (Enum.TryParse(val.AsString, out T result)) {
                return result;
            }
            return default;
        }
    }
}

namespace PolyRules {
    /// <summary>
    /// Hands out the task's trials: the data's trials in order, until they run out, or trials made
    /// at random from its randomisation lists, made again (up to 100 times) while no rule fits. A
    /// trial's missing rule set and stimulus properties come from the default trial data, then the
    /// stimulus's from the default shape. The two answers keep their places for a number of trials
    /// between the min and max trials between swaps, then trade places.
    /// </summary>
    public class PolyRulesTaskDataset {
        private readonly PolyRulesTrialDataConfigSet _data;
        private readonly bool _random;
        private readonly int _minTrialsBetweenSwaps;
        private readonly int _maxTrialsBetweenSwaps;
        private int _next;
        private int _trialsSinceSwap;
        private int _trialsUntilSwap;
        private bool _swapped;

        public PolyRulesTaskDataset(PolyRulesTrialDataConfigSet data, PolyRulesTaskConfig config) {
            _data = data;
            _random = config.TrialGenerationProps is RandomTrialGenerationProperties;
            _minTrialsBetweenSwaps = config.MinTrialsBetweenSwaps;
            _maxTrialsBetweenSwaps = config.MaxTrialsBetweenSwaps;
            _trialsUntilSwap = TrialsUntilSwap();
        }

        public PolyRulesTaskDatasetItem NextTrial() {
            if (!_random && _next == _data.trialData.Count) { return null; }
            PolyRulesTrialDataConfig trial = _random ? Generate() : _data.trialData[_next];
            _next++;

            bool swap = _trialsSinceSwap++ == _trialsUntilSwap;
            if (swap) {
                _swapped = !_swapped;
                _trialsSinceSwap = 1;
                _trialsUntilSwap = TrialsUntilSwap();
            }
            PolyRulesRuleSet ruleSet = RuleSet(trial);
            ShapeBuildInstructions stimulus = Stimulus(trial);
            int correctIndex = ruleSet.AnswerFor(stimulus);
            ShapeBuildInstructions first = ShapeBuildInstructions.From(ruleSet.answers[0], _data.defaultShape);
            ShapeBuildInstructions second = ShapeBuildInstructions.From(ruleSet.answers[1], _data.defaultShape);
            return new PolyRulesTaskDatasetItem {
                ruleSet = ruleSet,
                stimulus = stimulus,
                answer1 = _swapped ? second : first,
                answer2 = _swapped ? first : second,
                correctIndex = _swapped && correctIndex >= 0 ? 1 - correctIndex : correctIndex,
                swapped = swap
            };
        }

        private int TrialsUntilSwap() => UnityEngine.Random.Range(_minTrialsBetweenSwaps, _maxTrialsBetweenSwaps + 1);

        private PolyRulesRuleSet RuleSet(PolyRulesTrialDataConfig trial) => _data.ruleSets[trial.ruleSetId ?? _data.defaultTrialData?.ruleSetId];

        private ShapeBuildInstructions Stimulus(PolyRulesTrialDataConfig trial) =>
            ShapeBuildInstructions.From(trial.stimulus, _data.defaultTrialData?.stimulus, _data.defaultShape);

        private PolyRulesTrialDataConfig Generate() {
            PolyRulesTrialGeneratorConfig generator = _data.generatorConfig;
            PolyRulesTrialDataConfig trial;
            int attempts = 0;
            do {
                trial = new PolyRulesTrialDataConfig {
                    ruleSetId = generator.ruleSetIds?[UnityEngine.Random.Range(0, generator.ruleSetIds.Count)],
                    stimulus = new PolyRulesPropertySet {
                        Shape = Pick(generator.shapes),
                        InnerColor = Pick(generator.colors),
                        Texture = Pick(generator.textures),
                        SizeMultiplier = Pick(generator.sizes)
                    }
                };
            } while (RuleSet(trial).AnswerFor(Stimulus(trial)) < 0 && ++attempts < 100);
            return trial;
        }

        private static T? Pick<T>(List<T> values) where T : struct {
            return values == null || values.Count == 0 ? (T?) null : values[UnityEngine.Random.Range(0, values.Count)];
        }
    }

    /// <summary>
    /// A trial as shown: its rule set, stimulus, the answers in their places (answer1 first) and
    /// the index of the right one (-1: none), and whether the answers swapped places before it.
    /// </summary>
    public class PolyRulesTaskDatasetItem {
        public PolyRulesRuleSet ruleSet;
        public ShapeBuildInstructions stimulus;
        public ShapeBuildInstructions answer1;
        public ShapeBuildInstructions answer2;
        public int correctIndex;
        public bool swapped;

        public JsonObject ToJson() {
            return new JsonObject {
                {"RuleSet", ruleSet.Id},
                {"Stimulus", stimulus.ToJson()},
                {"Answer1", answer1.ToJson()},
                {"Answer2", answer2.ToJson()},
                {"CorrectIndex", correctIndex},
                {"Swapped", swapped}
            };
        }
    }
}
