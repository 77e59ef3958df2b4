/*
 * Holds the trials one phase runs plus the evaluator that scores them. It is built in a chain:
 * CreateTrials or CreateZeroTrials sets Trials, then CreateEvaluator adds the evaluator, and each
 * step returns the same object.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TaskPattern;
using UnityEngine;

namespace NewSelneZo {
    public class SelneZoDataset {
        private SelneZoTrialEvaluator _evaluator;
        public List<SelneZoDatasetItem> Trials { get; protected set; }
        public SelneZoTrialEvaluator Evaluator => _evaluator;
        
        public SelneZoDataset CreateZeroTrials() {
            Trials = new List<SelneZoDatasetItem>();
            return this;
        }

        /// <summary>
        /// Always starts from a new empty list, which stays empty when there is no loader. A
        /// non-empty selection takes only the listed indices. Otherwise the loader's own list is
        /// assigned, so datasets built that way share one list and its item objects.
        /// </summary>
        public SelneZoDataset CreateTrials(string fixedTrials, SelneZoDatasetConfigLoader loader = null) {
            Debug.Log("Fixed trials: " + fixedTrials);
            Trials = new List<SelneZoDatasetItem>();
            if (loader == null) {
                return this;
            } else if (!string.IsNullOrEmpty(fixedTrials)) {
                return CreateFixedTrials(fixedTrials, loader);
            } else {
                Trials = loader.Items;            
                return this;
            }
        }

        private SelneZoDataset CreateFixedTrials(string fixedTrials, SelneZoDatasetConfigLoader loader) {
            // Strips whitespace, splits on commas and keeps an index only if it lies inside
            // loader.Items, preserving order and duplicates. Example: " 3, 1,x,3 ,99" with 10
            // items gives items 3, 1, 3.
            var trialStrings = string.Concat(fixedTrials.Where(c => !Char.IsWhiteSpace(c))).Split(",");
            for (int i = 0; i < trialStrings.Length; i ++) {
                var trialIndex = StringToInt(trialStrings[i]);
                if (trialIndex >= 0 && trialIndex < loader.Items.Count) {
                    Trials.Add(loader.Items[trialIndex]);
                }
            }
            return this;
        }

        /// <summary>
        /// Text that is not a number yields int.MaxValue, which the range check drops. Only
        /// FormatException is caught, so a number beyond int range lets int.Parse's
        /// OverflowException propagate.
        /// </summary>
        private int StringToInt(string s) {
            var result = int.MaxValue;
            try
            {
                result = int.Parse(s);
            }
            catch (FormatException)
            {
// ignored
            }
            catch (OverflowException)
            {
// ignored
            }
            return result;
        }
        
        public SelneZoDataset CreateEvaluator() {
            _evaluator = new SelneZoTrialEvaluator();
            return this;
        }
    }

    public class SelneZoDatasetItem {
        /// <summary>
        /// The data source overwrites this with the configured ITI after loading.
        /// </summary>
        public float itiDuration;
        public string stimA;
        public string stimB;
        public string probe;
        public List<SelneZoStimulusItem> stimulusItems;
        public List<MurMultiResponseItem> responseItems;
        public Dictionary<string, Color> colorDictionary;
        /// <summary>
        /// The index the evaluator compares the selected response against.
        /// </summary>
        public int correct;
        public string condition;
        public int trialNumber;
        public int congruency;
    }

    public class SelneZoStimulusItem {
        public string slotName;
        public string shapeName;
        public string colorName;
        public string orientationName;
        public string edgeName;
        public string label;
        public string topLabel;
        public string bottomLabel;
        public string bottomLabelColor;
        public ElementTiming fixationTiming;
    }

    public class MurMultiResponseItem {
        public string state;
        public string imageName;
        public string label;
        public ElementTiming timing;
        public string position; 

    }

    public class ElementTiming {
        public float delay;
        public float duration;
    }
}
