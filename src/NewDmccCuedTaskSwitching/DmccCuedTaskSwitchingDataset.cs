/*
 * Holds one list of trial items and the evaluator that scores them. The list is built through
 * chained calls that each return the same instance, as in CreateTrials(...).CreateEvaluator().
 * CreateTrials fills the list from a config loader, either by an index list or by taking the
 * loader's whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingDataset
    {
        public List<DmccCuedTaskSwitchingDatasetItem> Trials { get; protected set; }
        public DmccCuedTaskSwitchingTrialEvaluator Evaluator => _evaluator;
        DmccCuedTaskSwitchingTrialEvaluator _evaluator;

        public DmccCuedTaskSwitchingDataset CreateZeroTrials()
        {
            Trials = new List<DmccCuedTaskSwitchingDatasetItem>();
            return this;
        }
        public DmccCuedTaskSwitchingDataset CreateTrials(string fixedTrials, DmccCuedTaskSwitchingDatasetConfigLoader loader = null)
        {
            Trials = new List<DmccCuedTaskSwitchingDatasetItem>();
            if (loader == null) { return this; }

            // A non-empty index string selects a subset. Otherwise Trials becomes the loader's own
            // list, not a copy.
            if (!string.IsNullOrEmpty(fixedTrials))
            {
                return CreateFixedTrials(fixedTrials, loader);
            }

            Trials = loader.Items;

            return this;
        }

        DmccCuedTaskSwitchingDataset CreateFixedTrials(string fixedTrials, DmccCuedTaskSwitchingDatasetConfigLoader loader)
        {
            // Whitespace is stripped before splitting. Indexes are zero-based positions in
            // loader.Items and are kept in the given order, duplicates included. Example with five
            // items: " 1, 4,x,10" becomes 1,4,x,10. Items 1 and 4 are added; x parses to
            // int.MaxValue and 10 is out of range, so both are dropped.
            string[] fixedTrialsArray = string.Concat(fixedTrials.Where(c => !char.IsWhiteSpace(c))).Split(",");

            for (int fixedTrialIndex = 0; fixedTrialIndex < fixedTrialsArray.Length; fixedTrialIndex++)
            {
                int itemIndex = StringToInt(fixedTrialsArray[fixedTrialIndex]);
                if (itemIndex >= 0 && itemIndex < loader.Items.Count)
                {
                    Trials.Add(loader.Items[itemIndex]);
                }

            }
            return this;
        }

        int StringToInt(string s)
        {
            // Unparsable or overflowing text yields int.MaxValue, which always fails the range
            // check, so such entries are skipped without error.
            int result = int.MaxValue;
            try { result = int.Parse(s); }
            catch (FormatException) { }
            catch (OverflowException) { }
            return result;
        }


        public DmccCuedTaskSwitchingDataset CreateEvaluator()
        {
            _evaluator = new DmccCuedTaskSwitchingTrialEvaluator();
            return this;
        }
    }

}
