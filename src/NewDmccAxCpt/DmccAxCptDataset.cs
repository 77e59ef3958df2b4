/*
 * Holds one stage's trial list and its evaluator, built fluently: CreateTrials or
 * CreateZeroTrials, then CreateEvaluator. The trials are either the loader's whole item list or a
 * comma-separated pick of item indices. Picked entries reuse the loader's item objects, so
 * datasets made from one loader share them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace NewDmccAxCpt
{
    public class DmccAxCptDataset
    {

        public List<DmccAxCptDatasetItem> Trials { get; protected set; } //these are our trials
        private DmccAxCptTrialEvaluator _evaluator;

        public DmccAxCptTrialEvaluator Evaluator { get { return _evaluator; } }


        public DmccAxCptDataset CreateZeroTrials()
        {
            Trials = new List<DmccAxCptDatasetItem>();

            return this;
        }

        public DmccAxCptDataset CreateTrials(string fixedTrials, DmccAxCptDatasetConfigLoader loader = null)
        {
            Trials = new List<DmccAxCptDatasetItem>();

            // Without a loader the dataset stays empty, even when a pick is given.
            if (loader == null)
            {
                return this;
            }


            if (!string.IsNullOrEmpty(fixedTrials))
            {
                return CreateFixedTrials(fixedTrials, loader);
            }
            else
            {
                // Assigns the loader's list itself, not a copy, so any later change to either list
                // shows in both.
                Trials = loader.Items;
            }

            return this;
        }

        private DmccAxCptDataset CreateFixedTrials(string fixedTrials, DmccAxCptDatasetConfigLoader loader)
        {
            // Whitespace is stripped before splitting. With 10 items, ' 3, 0,x,99' becomes
            // 3,0,x,99 and yields items 3 and 0 in that order, while x and 99 are dropped. A
            // repeated index adds the same item again.
            var parsedFixedTrials = (new string(fixedTrials.Where(c => !char.IsWhiteSpace(c)).ToArray())).Split(",");
            for (int i = 0; i < parsedFixedTrials.Length; i++)
            {
                int val = StringToInt(parsedFixedTrials[i]);

                if (val >= 0 && val < loader.Items.Count)
                {
                    Trials.Add(loader.Items[val]);
                }
            }


            return this;
        }

        private int StringToInt(string s)
        {
            // Text that cannot be parsed returns int.MaxValue, which the range check then rejects;
            // an empty entry such as the middle of 1,,2 is dropped this way.
            int val = int.MaxValue;
            try
            {
                val = int.Parse(s);
            }
            catch (FormatException)
            {
            }
            return val;
        }


        public DmccAxCptDataset CreateEvaluator()
        {
            _evaluator = new DmccAxCptTrialEvaluator();

            return this;
        }

    }
}
