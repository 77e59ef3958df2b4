/*
 * Holds the trial list for one stage and an evaluator for its trials. CreateTrials fills the list
 * either with every item from a loader or, when a fixed-trial string is given, with the loader
 * items at the listed indices in the listed order. Without a loader the list stays empty. The
 * create methods return this so they can be chained, for example with CreateEvaluator.
 * NextTrialWithIndex serves items by position and gives null past either end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using NewMuri;

#nullable enable
namespace NewVelveTor
{
    ///
    /// A class for dataset for Novel Solvirel Stroop Squared.
    ///
    /// Dataset is the source of trial settings.
    ///
    public class VelveTorDataset: MuriDataset
    {
        private VelveTorTrialEvaluator _evaluator;

        public List<VelveTorDatasetItem> Trials {get;protected set;}
        public VelveTorTrialEvaluator Evaluator => _evaluator;

        /// 
        /// Get a trial from the list of trials
        /// - parameter index: Index of the trial to return
        /// - returns: Requested trial or "null" if index was out of bounds
        protected override IMuriDatasetItem? NextTrialWithIndex(int index)
        {
            // Both ends are checked, so -1 and Trials.Count alike return null rather than
            // throwing.
            if(index < 0 || index >= Trials.Count){
                return null;
            }
            return Trials[index];
        }
        /// 
        /// Create an empty list of trials.
        public VelveTorDataset CreateZeroTrials(){
            // Resets the list but leaves the fixed-trials flag as it was.
            Trials = new List<VelveTorDatasetItem>();
            return this;
        }

        /// 
        /// Create the trials based on the fixedTrials
        public VelveTorDataset CreateTrials(string? fixedTrials, VelveTorDatasetConfigLoader? loader = null){
            // The flag is set before the loader check, so it reflects fixedTrials even when no
            // loader is given.
            _isUsingFixedTrials = !string.IsNullOrEmpty(fixedTrials);

            Trials = new List<VelveTorDatasetItem>();

            if(loader == null){
                return this;
            }

            if(_isUsingFixedTrials){
                return CreateFixedTrials(fixedTrials, loader);
            }

            // Assigns the loader's own list rather than a copy, so later changes to either list
            // show in the other.
            Trials = loader.Items;
            return this;
        }


        private VelveTorDataset CreateFixedTrials(string fixedTrials, VelveTorDatasetConfigLoader loader){

            // Parsing the fixedTrials with a indices separated by comma and white space: "0, 1, 2"
            string[] fixedTrialIndices = new string((from c in fixedTrials where !char.IsWhiteSpace(c) select c).ToArray()).Split(",", StringSplitOptions.None);

            for(int i = 0; i < fixedTrialIndices.Length; ++i){
                int index = StringToInt(fixedTrialIndices[i]);

                // Unparsable and out-of-range entries are skipped. Duplicates are kept, so "1,1"
                // adds item 1 twice.
                if(index < 0 || index >= loader.Items.Count){
                    continue;
                }
                Trials.Add(loader.Items[index]);
            }

            return this;
        }

        private int StringToInt(string s){
            // MaxValue marks a failed parse, so the range check in CreateFixedTrials always
            // discards it. Only FormatException is caught; a number beyond int range raises
            // OverflowException, which passes out of this method.
            int number = Int32.MaxValue;
            try{
                number = Int32.Parse(s);
            }catch(FormatException){}

            return number;
        }

        /// Create an evaluator for the trial
        public VelveTorDataset CreateEvaluator(){
            // Replaces any earlier evaluator. Evaluator is null until this runs.
            _evaluator = new VelveTorTrialEvaluator();

            return this;
        }

    }
}
