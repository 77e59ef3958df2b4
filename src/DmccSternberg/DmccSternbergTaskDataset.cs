/*
 * Holds one dataset's trial list and its evaluator, built in a chain such as CreateTrials followed
 * by CreateEvaluator. Trials come either from the loader's whole item list or from a
 * comma-separated list of indices into it. Without a loader, the list stays empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DmccSternberg
{
	public class DmccSternbergDataset
	{
		protected DmccSternbergTrialEvaluator _evaluator;
		public List<DmccSternbergDatasetItem> Trials { get; protected set; }
		public DmccSternbergTrialEvaluator Evaluator { get { return _evaluator; } }


		public DmccSternbergDataset CreateZeroTrials()
		{
			Trials = new List<DmccSternbergDatasetItem>();
			return this;
		}


		public DmccSternbergDataset CreateTrials(string fixedTrials, DmccSternbergDatasetConfigLoader loader = null)
		{
			Trials = new List<DmccSternbergDatasetItem>();
			if (loader == null)
			{
				return this;
			}

			if (!string.IsNullOrEmpty(fixedTrials))
			{
				return CreateFixedTrials(fixedTrials, loader);
			}

			// The dataset keeps the loader's own list rather than a copy, so a change made through
			// either one shows in the other.
			Trials = loader.Items;
			return this;
		}


		private DmccSternbergDataset CreateFixedTrials(string fixedTrials, DmccSternbergDatasetConfigLoader loader)
		{
			// Whitespace is stripped before splitting, so " 2, 0 ,9" gives "2","0","9". With five
			// items, 9 is out of range and skipped, leaving items 2 and 0 in that order. An index
			// may repeat and then adds the same item twice.
			string[] trialConfigIndexStrings = new string(fixedTrials.Where(c => !Char.IsWhiteSpace(c)).ToArray()).Split(",");
			for (int t = 0; t < trialConfigIndexStrings.Length; ++t)
			{
				int index = StringToInt(trialConfigIndexStrings[t]);
				if (index >= 0 && index < loader.Items.Count)
				{
					Trials.Add(loader.Items[index]);
				}
			}
			return this;
		}


		private int StringToInt(string s)
		{
			// Text that cannot be parsed or overflows yields Int32.MaxValue, which never passes
			// the range check, so that entry is dropped.
			int value = Int32.MaxValue;
			try
			{
				value = Int32.Parse(s);
			}
			catch (FormatException e) { }
			catch (OverflowException e) { }
			return value;
		}


		public DmccSternbergDataset CreateEvaluator()
		{
			_evaluator = new DmccSternbergTrialEvaluator();
			return this;
		}
	}


	public class DmccSternbergDatasetItem
	{
		public int correct;
		public List<string> list1;
		public List<string> list2;
		public string probe;
		public string button1Label;
		public string button2Label;
		public float list1Duration;
		public float list2Duration;
		public float delay;
		public float probeDuration;
		public float iti;
	}
}
