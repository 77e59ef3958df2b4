/*
 * Holds a dataset's trial list and its evaluator. Both are set up by the chained Create methods,
 * and Evaluator stays null until CreateEvaluator runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALVOTIA.Core;
using UnityEngine;

namespace SelneZo {
   public class SelneZoDataset {
      public List<SelneZoDatasetItem> Trials { get; protected set; }
      private SelneZoTrialEvaluator _evaluator;
      public SelneZoTrialEvaluator Evaluator { get => _evaluator; }

      public SelneZoDataset CreateZeroTrials() {
         Trials = new List<SelneZoDatasetItem>();
         return this;
      }

      /// <summary>
      /// A null loader gives an empty list. A non-empty fixedTrials selects trials by index;
      /// otherwise every loader item is used.
      /// </summary>
      public SelneZoDataset CreateTrials(string fixedTrials, SelneZoDatasetConfigLoader loader = null) {
         Trials = new List<SelneZoDatasetItem>();
         if(loader == null) return this;

         if(! string.IsNullOrEmpty(fixedTrials)) {
            return CreateFixedTrials(fixedTrials, loader);
         }
            

         Trials = loader.Items;
         return this;
      }


      /// <summary>
      /// Whitespace is stripped, then each comma-separated entry is parsed. For example, with 5
      /// items, " 2, 0,x,9" adds items 2 and 0 in that order, while x and 9 are skipped. A repeated
      /// index adds the same item again, and negative indices are dropped.
      /// </summary>
      SelneZoDataset CreateFixedTrials(string fixedTrials, SelneZoDatasetConfigLoader loader) {
         var trialsString = new string(fixedTrials.Where(c => !char.IsWhiteSpace(c)).ToArray());
         var indices = trialsString.Split(",");

         for(int i = 0; i < indices.Length; ++i) {
            int index = StringToInt(indices[i]);
            if(index < 0 || index >= loader.Items.Count) continue;
            Trials.Add(loader.Items[index]);
         }

         return this;
      }

      /// <summary>
      /// Unparseable text, including an empty entry, returns Int32.MaxValue, which the range check
      /// then rejects.
      /// </summary>
      int StringToInt(string s) {
         int i = Int32.MaxValue;
         try {
            i = Int32.Parse(s);
         }
         catch (FormatException) {
            // Do nothing if not parseable.
         }

         return i;
      }


      public SelneZoDataset CreateEvaluator() { 
         _evaluator = new SelneZoTrialEvaluator(); 
         return this;
      }

   }
}
