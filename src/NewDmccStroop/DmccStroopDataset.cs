/*
 * Holds one block's trial list and its evaluator. Trials come straight from a loader, or, when
 * fixedTrials is non-empty, they are the loader items picked by a comma-separated list of indices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NewMuri;

namespace NewDmccStroop
{
    public class DmccStroopDataset : MuriDataset
    {
        public List<DmccStroopDatasetItem> Trials { get; protected set; }

        private DmccStroopTrialEvaluator _evaluator;
        public DmccStroopTrialEvaluator Evaluator => _evaluator;

        public KADmccStroopDatasetConfigLoader KALoader;
        public List<DmccStroopDatasetItem> KATrials => KALoader.Items;

        protected override IMuriDatasetItem NextTrialWithIndex(int index)
        {
            // Out-of-range indices return null instead of throwing.
            if (index < 0 || index >= Trials.Count)
                return null;

            return Trials[index];
        }

        public DmccStroopDataset SetKALoader(KADmccStroopDatasetConfigLoader loader)
        {
            this.KALoader = loader;
            return this;
        }

        public DmccStroopDataset CreateZeroTrials()
        {
            Trials = new List<DmccStroopDatasetItem>();
            return this;
        }

        public DmccStroopDataset CreateTrials(string fixedTrials, IDmccStroopDatasetConfigLoader loader = null)
        {
            // The fixed-trials flag is set even when no loader is given; in that case Trials stays
            // empty.
            _isUsingFixedTrials = !string.IsNullOrEmpty(fixedTrials);
            Trials = new List<DmccStroopDatasetItem>();
            if (loader == null)
                return this;

            if (_isUsingFixedTrials)
                return CreateFixedTrials(fixedTrials, loader);
            
            Trials = loader.Items;
            return this;
        }

        private DmccStroopDataset CreateFixedTrials(string fixedTrials, IDmccStroopDatasetConfigLoader loader)
        {
            // Whitespace is stripped before splitting, and kept items follow the list's order with
            // duplicates allowed: " 3, 0,x,3,99" over 10 items yields items 3, 0, 3, while x and
            // 99 are dropped.
            var items = string.Concat(fixedTrials.Where(c => !char.IsWhiteSpace(c))).Split(",");
            for (var i = 0; i < items.Length; i++)
            {
                var v = StringToInt(items[i]);
                if(v >= 0 && v < loader.Items.Count)
                    Trials.Add(loader.Items[v]);
            }

            return this;
        }

        private int StringToInt(string s)
        {
            // Unparsable text maps to Int32.MaxValue, which always fails the range check; only
            // FormatException is caught, so a numeral too large for an int throws
            // OverflowException.
            int val = Int32.MaxValue;
            try
            {
                val = Int32.Parse(s);
            }
            catch (FormatException) { }
            return val;
        }

        public DmccStroopDataset CreateEvaluator()
        {
            _evaluator = new DmccStroopTrialEvaluator();
            return this;
        }
    }
}
