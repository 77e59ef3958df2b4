/*
 * Holds the trial list and the evaluator for one dataset. CreateTrials takes every parsed item,
 * or, when fixedTrials is not empty, only the items named in a comma-separated list of zero-based
 * indices. With no loader the list stays empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace MuriHub
{

  public class MuriHubDataset
  {
    public List<MuriHubDatasetItem> Trials { get; protected set; }
    private MuriHubTrialEvaluator _evaluator;
    public MuriHubTrialEvaluator Evaluator => _evaluator;

    public MuriHubDataset CreateTrials(string fixedTrials, MuriHubDatasetConfigLoader loader = null)
    {
      Trials = new List<MuriHubDatasetItem>();
      if (loader == null) { return this; }
      if (!string.IsNullOrEmpty(fixedTrials)) { return CreateFixedTrials(fixedTrials, loader); }
      Trials = loader.Items;
      return this;
    }

    private MuriHubDataset CreateFixedTrials(string fixedTrials, MuriHubDatasetConfigLoader loader)
    {
      // Whitespace is stripped before splitting, so " 2, 0,x, 9" over five items becomes "2,0,x,9"
      // and yields item 2 and then item 0. Listed order and duplicate indices are kept.
      var fixedIndices = new string(fixedTrials.Where(c => !char.IsWhiteSpace(c)).ToArray()).Split(",");
      for (int i = 0; i < fixedIndices.Length; i++)
      {
        var index = StringToInt(fixedIndices[i]);
        if (index >= 0 && index < loader.Items.Count)
        {
          Trials.Add(loader.Items[index]);
        }
      }
      return this;
    }

    private int StringToInt(string s)
    {
      // int.MaxValue marks a piece that fails to parse, such as "x" or the empty piece in "1,,2",
      // so the range check below drops it.
      int rv = int.MaxValue;
      try { rv = int.Parse(s); }
      catch (System.FormatException) { }
      catch (System.OverflowException) { }
      return rv;
    }

    public MuriHubDataset CreateEvaluator()
    {
      _evaluator = new MuriHubTrialEvaluator();
      return this;
    }
  }

}
