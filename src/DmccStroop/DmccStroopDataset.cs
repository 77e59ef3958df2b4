/*
 * Holds one session's trials plus an evaluator. CreateTrials fills the list either with every item
 * the loader provides or with a comma-separated selection of item indices. NextTrialWithIndex
 * hands trials out by position. The data source calls CreateTrials or CreateZeroTrials, then
 * CreateEvaluator, then Init, in that order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using JALVOTIA;

namespace DmccStroop
{
    public class DmccStroopDataset : MuriDataset
    {
        DmccStroopTrialEvaluator _evaluator;
        public List<DmccStroopDatasetItem> Trials { get; protected set; }
        public DmccStroopTrialEvaluator Evaluator { get { return _evaluator; } }

        public KADmccStroopDatasetConfigLoader KALoader;

        public List<DmccStroopDatasetItem> KATrials
        {
            get { return KALoader.Items; }
        }



        /// <summary>
        /// An out-of-range index, including any index on an empty list, returns null instead of
        /// throwing.
        /// </summary>
        protected override IMuriDatasetItem NextTrialWithIndex(int index)
        {
            if (index < 0 || index >= Trials.Count)
            {
                return null;
            }
            else
            {
                return Trials[index];
            }
        }

        public DmccStroopDataset SetKALoader(KADmccStroopDatasetConfigLoader loader)
        {
            KALoader = loader;
            return this;
        }

        /// <summary>
        /// Used for the tutorial dataset, which shows pages and no trials.
        /// </summary>
        public DmccStroopDataset CreateZeroTrials()
        {
            Trials = new List<DmccStroopDatasetItem>();
            return this;

        }

        public DmccStroopDataset CreateTrials(string fixedTrials, IDmccStroopDatasetConfigLoader loader = null)
        {

            // Fixed trials?
            _isUsingFixedTrials = !(string.IsNullOrEmpty(fixedTrials));

            Trials = new List<DmccStroopDatasetItem>();
            // A null loader, which also results when the data source's `as` cast fails, leaves an
            // empty trial list.
            if (loader == null)
            {
                return this;
            }
            if (_isUsingFixedTrials)
            {
                return CreateFixedTrials(fixedTrials, loader);
            }
            else
            {
                Trials = loader.Items;
                return this;
            }


        }

        private DmccStroopDataset CreateFixedTrials(string fixedTrials, IDmccStroopDatasetConfigLoader loader)
        {
            // Whitespace is removed, then the text is split on commas. With 5 loaded items, " 3,
            // 0,x,99,3" adds items 3, 0 and 3: "x" and "99" fail the range check, and order and
            // repeats are kept.
            string[] tokens = string.Concat(fixedTrials.Where(c => !char.IsWhiteSpace(c))).Split(",");

            for (int i = 0; i < tokens.Length; i += 1)
            {
                int j = StringToInt(tokens[i]);
                if (j >= 0 && j < loader.Items.Count)
                {
                    Trials.Add(loader.Items[j]);
                }

            }
            return this;
        }

        private int StringToInt(string s)
        {
            // int.MaxValue is a sentinel that always fails the caller's range check, so bad or
            // empty tokens are skipped. Only FormatException is caught; an out-of-range number
            // such as "99999999999" raises OverflowException to the caller.
            int x = int.MaxValue;
            try
            {
                x = int.Parse(s);
            }
            catch (System.FormatException)
            {
                // pass
            }
            catch (System.OverflowException)
            {
                // pass
            }
            return x;
        }

        public DmccStroopDataset CreateEvaluator()
        {
            _evaluator = new DmccStroopTrialEvaluator();
            return this;
        }
    }
}
