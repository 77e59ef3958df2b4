using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using NewMuri;

namespace NewDmccSternberg
{

public class DmccSternbergDataset
{
	public List<DmccSternbergDatasetItem> Trials {
		get; protected set;
	}

	DmccSternbergTrialEvaluator _evaluator;
	public DmccSternbergTrialEvaluator Evaluator {
		get { return _evaluator; }
	}

	/// <summary>
	/// Leaves an empty trial list, as the tutorial dataset uses; Trials is never null after this.
	/// </summary>
	public DmccSternbergDataset CreateZeroTrials() {
		Trials = new List<DmccSternbergDatasetItem>();
		return this;
	}

	/// <summary>
	/// A null loader gives an empty list. A non-empty fixedTrials picks loader items by index;
	/// otherwise Trials is the loader's own list, not a copy, so datasets share item objects.
	/// </summary>
	public DmccSternbergDataset CreateTrials(string fixedTrials, DmccSternbergDatasetConfigLoader loader = null) {
		Trials = new List<DmccSternbergDatasetItem>();

		if (loader == null) {
			return this;
		}

		if (!String.IsNullOrEmpty(fixedTrials)) {
			return CreateFixedTrials(fixedTrials, loader);
		}
		Trials = loader.Items;

		return this;
	}

	/// <summary>
	/// Each comma-separated index adds one loader item, in the given order; repeats add the same
	/// item again, and out-of-range or unparsable entries are skipped. Example: "2, 0, 9" with five
	/// items gives items 2 then 0.
	/// </summary>
	DmccSternbergDataset CreateFixedTrials(string fixedTrials, DmccSternbergDatasetConfigLoader loader) {
		// Remove spaces from string
		string[] numList = String.Concat(fixedTrials.Where(c => !Char.IsWhiteSpace(c))).Split(",");

		for (int i = 0; i < numList.Length; i++) {
			int num = StringToInt(numList[i]);
			if (num >= 0 && num < loader.Items.Count) {
				Trials.Add(loader.Items[num]);
			}
		}

		return this;
	}

	/// <summary>
	/// Unparsable text, such as an empty entry after a trailing comma, maps to Int32.MaxValue,
	/// which the range check rejects.
	/// </summary>
	private int StringToInt(string s) {
		// handle errors by returning an impossibly large int value
		int n = Int32.MaxValue;
		try {
			n = Int32.Parse(s);
		} catch (FormatException) {}
		return n;
	}

	// MUST specify type for your trial evaluator
	public DmccSternbergDataset CreateEvaluator() {
		_evaluator = new DmccSternbergTrialEvaluator();
		return this;
	}
}

// Represents a row in the trial matrix
public class DmccSternbergDatasetItem 
{
	// Data we need to create the stimulus and measure accuracy against the correct response.
	public int correct;
	public List<string> list1;
	public List<string> list2;
	public string probe;
	// - Button text
	public string button1Label;
	public string button2Label;
	// - Timing
	public float list1Duration;
	public float list2Duration;
	public float delay;
	public float probeDuration;
	public float iti;
}

} // end namespace DmccSternberg
