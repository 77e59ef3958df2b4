/*
 * Holds one trial list and its evaluator. The list is built from a loader: all of its items, or
 * only those picked by a comma-separated index list. Methods return this so calls can be chained,
 * as in CreateTrials followed by CreateEvaluator.
 */
using System.Collections.Generic;
using System.Linq;
using System;

namespace Back2
{
	public class Back2Dataset
	{
		public List<Back2DatasetItem> Trials { get; protected set; }
		private Back2TrialEvaluator _evaluator;
		public Back2TrialEvaluator Evaluator { get { return _evaluator; } }

		/// <summary>
		/// Used for the tutorial, which has no trials; the evaluator stays null.
		/// </summary>
		public Back2Dataset CreateZeroTrials()
		{
			Trials = new List<Back2DatasetItem>();
			return this;
		}



		/// <summary>
		/// A null loader gives an empty list. A non-empty fixed list picks by index; otherwise all
		/// loaded items are used.
		/// </summary>
		public Back2Dataset CreateTrials(string fixedTrials, Back2DatasetConfigLoader loader = null)
		{
			Trials = new List<Back2DatasetItem>();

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


    private Back2Dataset CreateFixedTrials(string fixedTrials, Back2DatasetConfigLoader loader)
    {
      // Whitespace is removed before splitting, so " 3, 0 ,x,3" becomes "3","0","x","3" and yields
      // items 3, 0, 3.
      var parsedTrials = new string(fixedTrials.Where(c => !Char.IsWhiteSpace(c)).ToArray()).Split(",");
      return CreateFixedTrials(parsedTrials, loader);
    }


    /// <summary>
    /// Indices outside the loader's range are dropped, while order and duplicates are kept. Picked
    /// entries are the loader's own item objects, so one item can sit in several datasets.
    /// </summary>
    private Back2Dataset CreateFixedTrials(string[]  fixedTrials, Back2DatasetConfigLoader loader)
    {
      for (int i=0; i<fixedTrials.Length; ++i)
      {
        int itemIndex = StringToInt(fixedTrials[i]);
        if ((itemIndex >= 0) && (itemIndex < loader.Items.Count))
        {
					Trials.Add(loader.Items[itemIndex]);
        }
      }
      return this;
    }


    /// <summary>
    /// A non-numeric or empty entry gives int.MaxValue, which always fails the range check. For
    /// example, a trailing comma adds nothing.
    /// </summary>
    private int StringToInt(string s)
    {
      int val = int.MaxValue;
      try
      {
        val = int.Parse(s);
      }
      catch (System.FormatException)
      {
      }
      catch (System.OverflowException)
      {
      }

      return val;
    }


		public Back2Dataset CreateEvaluator()
		{
			_evaluator = new Back2TrialEvaluator();
			return this;
		}

	}
}
