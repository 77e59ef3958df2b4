/*
 * Holds the ordered trials of one flanker stage. CreateTrials takes every loaded item, or only
 * those picked by a fixed-trials index list. NextTrialWithIndex gives bounds-checked access for
 * the base class's selection. The data source calls CreateTrials, then CreateEvaluator, then Init,
 * and each returns this for chaining.
 */
using JALVOTIA;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DalbeVia
{
    /**
     DalbeVia Dataset
    **/
    public class DalbeViaDataset: JalvotiaDataset
    {
        public List<DalbeViaDatasetItem> Trials { get; protected set;}

        protected override IJalvotiaDatasetItem NextTrialWithIndex(int index) {
            // Returns null for an out-of-range index, which is how the end of the trials is
            // signalled.
            if (index < 0 || index >= Trials.Count) {
                return null;
            }
            return Trials[index];
        }

        public DalbeViaDataset CreateZeroTrials() {
            Trials = new List<DalbeViaDatasetItem>();
            return this;
        }

        public DalbeViaDataset CreateTrials(string fixedTrials, DalbeViaDatasetConfigLoader loader = null) {
            // Null or empty fixedTrials means all loaded items are used. The flag is set even when
            // no loader is given.
            _isUsingFixedTrials = !string.IsNullOrEmpty(fixedTrials);
            Trials = new List<DalbeViaDatasetItem>();
            if (loader == null) {
                return this;
            }
            if (_isUsingFixedTrials) {
                return CreateFixedTrials(fixedTrials, loader);
            }
            // Assigns the loader's list by reference, so datasets built from the same loader
            // without fixed trials share one list.
            Trials = loader.Items;
            return this;
        }

        public DalbeViaDataset CreateTrials(DalbeViaDatasetConfigLoader loader = null) {
            Trials = new List<DalbeViaDatasetItem>();
            if (loader == null) {
                return this;
            }
            Trials = loader.Items;
            return this;
        }

        private DalbeViaDataset CreateFixedTrials(string fixedTrials, DalbeViaDatasetConfigLoader loader) {
            // Whitespace is stripped before splitting. For example, with 5 items, "2, 0,x, 9"
            // becomes 2, 0, x and 9. The "x" maps to int.MaxValue and 9 is out of range, so both
            // are dropped, giving items 2 and 0 in that order. Duplicate indices are kept.
            var charArray = fixedTrials.Where(c => !Char.IsWhiteSpace(c)).ToArray();
            string[] numberStrings = new string(charArray).Split(",");
            for (int i = 0; i < numberStrings.Length; i++) {
                int index = StringToInt(numberStrings[i]);
                if (index >= 0 && index < loader.Items.Count) {
                    Trials.Add(loader.Items[index]);
                }
            }
            return this;
        }

        private int StringToInt(string s) {
            // int.MaxValue is never a valid index, so an entry that is not a number is skipped by
            // the range check. Only FormatException is caught.
            int value = int.MaxValue;
            try {
                value = int.Parse(s);
            } catch (FormatException) {
                // use default
            } catch (OverflowException) {
                // use default
            }
            return value;
        }

        private DalbeViaTrialEvaluator _evaluator;
        public DalbeViaTrialEvaluator Evaluator { get { return _evaluator; } }
        public DalbeViaDataset CreateEvaluator() {
            _evaluator = new DalbeViaTrialEvaluator();
            return this;
        }

    }
}
