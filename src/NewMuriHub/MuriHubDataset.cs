/*
 * Holds the ordered trial list a task runs and the evaluator that scores answers. CreateTrials and
 * CreateEvaluator return the same instance so the data source can chain them. Trials are either
 * the loader's full item list or a subset picked by a comma-separated index string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TaskPattern;

namespace NewMuriHub
{
// SUMMARY: 
// MuriHub dataset contains all of the trials for this stim.
public class MuriHubDataset
{

    private MuriHubTrialEvaluator _evaluator;

    // Summary:
    // Trials in this dataset
    public List<MuriHubDatasetItem> Trials { get; protected set; }

    public MuriHubTrialEvaluator Evaluator
    {
        get { return _evaluator; }
    }

    public MuriHubDataset CreateTrials(string fixedTrials, MuriHubDatasetConfigLoader loader = null)
    {
        Trials = new List<MuriHubDatasetItem>();

        // With no loader, Trials stays an empty list.
        if (loader == null)
            return this;

        if (!String.IsNullOrEmpty(fixedTrials))
        {
            return CreateFixedTrials(fixedTrials, loader);
        }

        Trials = loader.Items;

        return this;
    }

    private MuriHubDataset CreateFixedTrials(string fixedTrials, MuriHubDatasetConfigLoader loader)
    {
        // Example: with three loader items, " 2, 0,,2,x " is stripped of whitespace to "2,0,,2,x"
        // and yields items 2, 0 and 2 again. The empty part and "x" both parse as Int32.MaxValue
        // and are skipped, as is any out-of-range index.
        string[] digits = new string( fixedTrials.Where(c => !char.IsWhiteSpace(c)).ToArray() ).Split(",");

        for (int i = 0; i < digits.Length; i++ )
        {
            int value = StringToInt(digits[i]);
            if (value < 0 || value >= loader.Items.Count)
                continue;
            Trials.Add(loader.Items[value]);
        }

        return this;
    }

    private int StringToInt(string s)
    {
        int result =  Int32.MaxValue;

        try
        {
            result = Int32.Parse(s);
        }
        catch (FormatException)
        {
        }

        return result;
    }

    public MuriHubDataset CreateEvaluator()
    {
        _evaluator = new MuriHubTrialEvaluator();

        return this;
    }
}
}
