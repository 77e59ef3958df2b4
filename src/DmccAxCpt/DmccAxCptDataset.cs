/*
 * Holds one ordered list of trial items plus the evaluator that scores answers to them. Setup is
 * fluent: CreateTrials or CreateZeroTrials fills Trials, and CreateEvaluator is chained after it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TaskPattern;
using MuriHub;
using JALVOTIA.Core;

namespace DmccAxCpt
{
    public class DmccAxCptDataset
    {
        private DmccAxCptTrialEvaluator _evaluator;
        public List<DmccAxCptDatasetItem> Trials { get; protected set; }
        public DmccAxCptTrialEvaluator Evaluator { get => _evaluator; }

        public DmccAxCptDataset CreateZeroTrials()
        {
            Trials = new List<DmccAxCptDatasetItem>();
            return this;
        }

        /// <summary>
        /// Without a loader the list stays empty. A non-empty fixedTrials string keeps only the
        /// listed indices; otherwise Trials becomes the loader's own Items list, the same list
        /// object.
        /// </summary>
        public DmccAxCptDataset CreateTrials(string fixedTrials, DmccAxCptDatasetConfigLoader loader = null)
        {
            Trials = new List<DmccAxCptDatasetItem>();
            if (loader == null)
            {
                return this;
            }

            if (!string.IsNullOrEmpty(fixedTrials))
            {
                return CreateFixedTrials(fixedTrials, loader);
            }

            Trials = loader.Items;
            return this;
        }

        private DmccAxCptDataset CreateFixedTrials(string fixedTrials, DmccAxCptDatasetConfigLoader loader)
        {
            // Whitespace is stripped before the split, so "2, 0, x, 9" against five items becomes
            // 2,0,x,9 and adds item 2 and then item 0, while "x" and 9 are dropped. A repeated
            // index adds the same item again.
            string[] trialsStrArray = 
                string.Concat(fixedTrials.Where(c => !char.IsWhiteSpace(c))).Split(",");
            for (int i = 0; i < trialsStrArray.Length; i++)
            {
                int t = StringToInt(trialsStrArray[i]);
                if (t < 0 || t >= loader.Items.Count)
                {
                    continue;
                }
                Trials.Add(loader.Items[t]);
            }
            return this;
        }

        private int StringToInt(string s)
        {
            // Text that does not parse or overflows returns int.MaxValue, which always fails the
            // range check in CreateFixedTrials and so is skipped.
            int result = int.MaxValue;
            try
            {
                result = int.Parse(s);
            }
            catch (System.FormatException e){}
            catch (System.OverflowException e){}
            return result;
        }

        public DmccAxCptDataset CreateEvaluator()
        {
            _evaluator = new DmccAxCptTrialEvaluator();
            return this;
        }
    }
}
