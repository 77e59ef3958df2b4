/*
 * Holds one ordered list of Simon-squared items plus an evaluator, filled through chained calls
 * that each return the dataset. CreateTrials takes either the loader's full list or only the items
 * named by a comma-separated index string. NextTrialWithIndex then serves items by position.
 */
using System.Collections.Generic;
using System.Linq;
using JaltanexTaskProducts;
using TaskPattern;
using NewSolvirel;
using NewMuri;
using UnityEngine;

namespace NewLanneVo
{
    public class LanneVoDataset : MuriDataset
    {
        public List<LanneVoDatasetItem> Trials { get; protected set; }
        
        private LanneVoTrialEvaluator _evaluator;
        public LanneVoTrialEvaluator Evaluator => _evaluator;
        
        /// <summary>
        /// Any index outside the list returns null; for example, index 5 with 5 items.
        /// </summary>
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
        /// The fixed-trials flag depends only on the string, so it is set even when no loader is
        /// given and the list stays empty.
        /// </summary>
        public LanneVoDataset CreateTrials(string fixedTrials, LanneVoDatasetConfigLoader loader = null)
        {
            _isUsingFixedTrials = !string.IsNullOrEmpty(fixedTrials);
            
            Trials = new List<LanneVoDatasetItem>();

            if (loader == null)
            {
                return this;
            }
            
            if (_isUsingFixedTrials)
            {
                return CreateFixedTrials(fixedTrials, loader);
            }
            
            // Uses the loader's list object itself rather than a new list.
            Trials = loader.Items;
            return this;
        }
        
        /// <summary>
        /// Example: " 2, 0,x,9" with 5 loader items becomes "2,0,x,9". Its entries parse to 2, 0,
        /// int.MaxValue and 9, and only items 2 and 0 are added, in that order. A repeated index
        /// adds the same item more than once.
        /// </summary>
        private LanneVoDataset CreateFixedTrials(string fixedTrials, LanneVoDatasetConfigLoader loader)
        {
            string[] s = new string(fixedTrials.Where(c => !char.IsWhiteSpace(c)).ToArray()).Split(",");
            
            for (int i = 0; i < s.Length; i++)
            {
                int index = StringToInt(s[i]);

                if (index >= 0 && index < loader.Items.Count)
                {
                    Trials.Add(loader.Items[index]);
                }
            }
            
            return this;
        }

        /// <summary>
        /// A string that is not a number, including an empty entry such as the middle one in
        /// "1,,2", yields int.MaxValue, which the range check in CreateFixedTrials always rejects.
        /// </summary>
        private int StringToInt(string s)
        {
            int number = int.MaxValue;
            
            try
            {
                 number = int.Parse(s);
            } 
            catch (System.FormatException)
            {
            }
            catch (System.OverflowException)
            {
            }

            return number;
        }

        /// <summary>
        /// Evaluator stays null until this method runs.
        /// </summary>
        public LanneVoDataset CreateEvaluator()
        {
            _evaluator = new LanneVoTrialEvaluator();
            
            return this;
        }
    }
}
