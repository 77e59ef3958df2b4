/*
 * Holds one ordered list of trial items plus an evaluator, built by chained calls such as
 * CreateTrials followed by CreateEvaluator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BGC.Random;
using UnityEngine;

namespace NewBack2 {
public class Back2Dataset {
  private Back2TrialEvaluator _evaluator;

  public List<Back2DatasetItem> Trials { get; protected set; }
  public Back2TrialEvaluator Evaluator { get => _evaluator; }

  public Back2Dataset CreateZeroTrials() {
    Trials = new List<Back2DatasetItem>();
    return this;
  }

  /// <summary>
  /// A null loader yields no trials; an empty fixedTrials takes the loader's whole list as the same
  /// list object.
  /// </summary>
  public Back2Dataset CreateTrials(String fixedTrials, Back2DatasetConfigLoader loader = null) {
    Trials = new List<Back2DatasetItem>();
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
  /// Whitespace is stripped, and entries that fail to parse or fall outside the item range are
  /// dropped, while order and duplicates are kept; for example, " 2, 0,x,2" with three items gives
  /// items 2, 0, 2.
  /// </summary>
  private Back2Dataset CreateFixedTrials(String fixedTrials, Back2DatasetConfigLoader loader) {
    String[] stringTrials = new string(fixedTrials.Where(c => !Char.IsWhiteSpace(c)).ToArray())
                                .Split(",", StringSplitOptions.RemoveEmptyEntries);
    for (int i = 0; i < stringTrials.Length; i++) {
      int trialIndex = StringToInt(stringTrials[i]);
      if (trialIndex >= 0 && trialIndex < loader.Items.Count) {
        Trials.Add(loader.Items[trialIndex]);
      }
    }
    return this;
  }

  private int StringToInt(string s) {
    // MaxValue makes unparsable text fail the range check in CreateFixedTrials.
    int value = int.MaxValue;
    try {
      value = int.Parse(s);
    } catch (FormatException) {
    } catch (OverflowException) {
    }
    return value;
  }

  public Back2Dataset CreateEvaluator() {
    _evaluator = new Back2TrialEvaluator();
    return this;
  }
}
}
