/*
 * Holds one trial list and one evaluator, built by chained calls that each return this:
 * CreateTrials or CreateZeroTrials first, then CreateEvaluator.
 */
using System.Collections.Generic;
using System.Linq;

using JALVOTIA;

using UnityEngine;

namespace DmccCuedTaskSwitching {
	public class DmccCuedTaskSwitchingDataset
	{
		private DmccCuedTaskSwitchingTrialEvaluator _evaluator;
		public List<DmccCuedTaskSwitchingDatasetItem> Trials { get; protected set; }
		public DmccCuedTaskSwitchingTrialEvaluator Evaluator { get { return _evaluator;  } }
		
		public DmccCuedTaskSwitchingDataset CreateZeroTrials()
		{
			Trials = new List<DmccCuedTaskSwitchingDatasetItem>();
			return this;
		}
		
		/// <summary>
		/// Each call replaces any previous list. With no loader the list stays empty. A non-empty
		/// index string selects items by index; otherwise Trials becomes the loader's own list
		/// object, not a copy.
		/// </summary>
		public DmccCuedTaskSwitchingDataset CreateTrials(string fixedTrials, DmccCuedTaskSwitchingDatasetConfigLoader loader = null)
		{
			
			Trials = new List<DmccCuedTaskSwitchingDatasetItem>();
			if (loader == null) return this;
			
			if (!string.IsNullOrEmpty(fixedTrials)) 
			{
				return CreateFixedTrials(fixedTrials, loader);
			}
			
			this.Trials = loader.Items;
			return this;
		}

		private DmccCuedTaskSwitchingDataset CreateFixedTrials(string fixedTrials, DmccCuedTaskSwitchingDatasetConfigLoader loader)
		{
			// Whitespace is stripped and empty entries dropped, so " 2, 0,,2 " yields tokens 2, 0,
			// 2, which add items 2, 0 and 2 again in that order.
			string[] indeces = new string(fixedTrials.Where(c => !char.IsWhiteSpace(c)).ToArray())
								.Split(",", System.StringSplitOptions.RemoveEmptyEntries);
			for(int indx=0; indx<indeces.Length; indx++)
			{	
				int urrentValue = StringToInt(indeces[indx]);
				// Negative, out-of-range and unparsable tokens are skipped without an error.
				if (urrentValue >= 0 && urrentValue < loader.Items.Count ) Trials.Add( loader.Items[urrentValue] );
			}

			return this;
			
		}

		private int StringToInt(string s) 
		{
			// int.MaxValue is the failure result: it always fails the Count check, so "abc" or an
			// overflowing token is dropped.
			int value = int.MaxValue;
			try
			{
				value = int.Parse(s);
			}
			catch (System.FormatException)
			{
			}
			catch (System.OverflowException)
			{
			}
			return value; 
		}

		public DmccCuedTaskSwitchingDataset CreateEvaluator()
		{
			_evaluator = new DmccCuedTaskSwitchingTrialEvaluator();
			return this;
		}
	}
}
