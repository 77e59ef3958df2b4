/*
 * Holds one run's trial list and its evaluator. Trials come from the loader either whole or as a
 * fixed subset named by a comma-separated index string. NextTrialWithIndex returns null for any
 * index outside the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using JALVOTIA;
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;

namespace LanneVo
{
    public class LanneVoDataset : MuriDataset
    {
        public List<LanneVoDatasetItem> Trials { get; protected set; }
        private LanneVoTrialEvaluator  _evaluator;
        public  LanneVoTrialEvaluator   Evaluator { get { return _evaluator; } }

        protected override IMuriDatasetItem NextTrialWithIndex(int index)
        {
            if (index < 0 || index >= Trials.Count)
            {
                return null;
            }
            return Trials[index];
        }

        public LanneVoDataset CreateZeroTrials()
        {
            Trials = new List<LanneVoDatasetItem>();
            return this;
        }

        /// <summary>
        /// A null loader gives an empty list. A whitespace-only fixedTrials is not empty, so it
        /// takes the fixed path: it strips to "", fails to parse and yields zero trials. With no
        /// fixed trials the list is loader.Items itself, so datasets built from one loader share
        /// it.
        /// </summary>
        public LanneVoDataset CreateTrials(string fixedTrials, LanneVoDatasetConfigLoader loader = null)
        {
            _isUsingFixedTrials = !String.IsNullOrEmpty(fixedTrials);
            Trials = new List<LanneVoDatasetItem>();
            if (loader == null)
            {
                return this;
            }
            
            if (_isUsingFixedTrials)
            {
                return CreateFixedTrials(fixedTrials, loader);
            }
            Trials = loader.Items;
            return this;
        }
        
        private LanneVoDataset CreateFixedTrials(string fixedTrials, LanneVoDatasetConfigLoader loader)
        {
            // Example with ten loaded items and "3, 1,x,99,1": whitespace is stripped, entries 3,
            // 1 and 1 are added in that order, and x and 99 are dropped. Duplicates stay, and the
            // order follows the string.
            var indices = string.Concat(fixedTrials.Where(c => !char.IsWhiteSpace(c))).Split(",");
            for (int i = 0; i < indices.Length; i++)
            {
                int index = StringToInt(indices[i]);
                if (index >= 0 && index < loader.Items.Count)
                {
                    Trials.Add(loader.Items[index]);
                }
            }
            return this;
        }
        /// <summary>
        /// Unparseable text returns int.MaxValue, which the range check always rejects, so such
        /// entries are skipped.
        /// </summary>
        private int StringToInt(string s)
            {
                int n = int.MaxValue;
                try
                {
                    n = int.Parse(s);
                }
                catch (FormatException)
                {
                    
                }
                catch (OverflowException)
                {
                }
                return n;
            }

        /// <summary>
        /// Until this is called, Evaluator returns null.
        /// </summary>
        public LanneVoDataset CreateEvaluator()
        {
            _evaluator = new LanneVoTrialEvaluator();
            return this;
        }
    }
}
