/*
 * The datasets of the MURI and Jalvotia tasks. A controller's view elements hold the asset set of
 * its task's JSON data files; a data source reads the text of one of them and has its task's
 * DatasetConfigLoader parse it, then builds its datasets from the parsed items. A dataset hands
 * out its trials one at a time: the fixed trials in their listed order, or else those its item
 * selector picks, until its trial count, its time or its items run out. The build copies this
 * file into each generation's namespace.
 */
using System.Collections.Generic;
using System.IO;
using Algorithm.AlgorithmTimeConstraints;
using Algorithm.ItemSelector;
using LightJson;
using UnityEngine;

namespace JALVOTIA {
  /// <summary>
  /// The JSON data files of one task, each a text asset named after its dataset id.
  /// </summary>
  public class DatasetSourceAssetSet : ScriptableObject
  {
    public List<TextAsset> datasets;

    public TextAsset GetTextAsset(string datasetId)
    {
      return datasets.Find(asset => asset.name == datasetId);
    }

    /// <summary>
    /// The text of trialJsonFile, a file on disk, when one is named, or else of the dataset.
    /// </summary>
    public string GetJsonText(string datasetId, string trialJsonFile)
    {
      return string.IsNullOrEmpty(trialJsonFile) ? GetTextAsset(datasetId)?.text : File.ReadAllText(trialJsonFile);
    }
  }

  /// <summary>
  /// Parses a data file: a file that holds an array goes to ParseArray, one that holds an object
  /// to ParseJson. Load returns the loader, which holds what it parsed.
  /// </summary>
  public class DatasetConfigLoader
  {
    public DatasetConfigLoader Load(TextAsset asset = null, string text = null)
    {
      JsonValue json = JsonValue.Parse(asset != null ? asset.text : text);
      if (json.IsJsonArray)
      {
        ParseArray(json.AsJsonArray);
      }
      else
      {
        ParseJson(json.AsJsonObject);
      }
      return this;
    }

    protected virtual void ParseArray(JsonArray json) { }

    protected virtual void ParseJson(JsonObject json) { }
  }

  public interface IMuriDatasetItem { }

  public interface IJalvotiaDatasetItem { }

  public abstract class MuriDataset : ItemDataset<IMuriDatasetItem> { }

  public abstract class JalvotiaDataset : ItemDataset<IJalvotiaDatasetItem> { }

  /// <summary>
  /// The trial selection the MURI and Jalvotia datasets share. Init starts a run; NextTrial gives
  /// the next item, or null when the run has ended.
  /// </summary>
  public abstract class ItemDataset<TItem> where TItem : class
  {
    protected bool _isUsingFixedTrials;

    private IItemSelector _selector;
    private IAlgorithimTimeConstraints _timeConstraints;
    private bool _useTrialCount;
    private int _trialCount;
    private int _itemCount;
    private int _trialsGiven;

    /// <summary>
    /// The item at index, or null when there is none.
    /// </summary>
    protected abstract TItem NextTrialWithIndex(int index);

    public void SetAlgorithm(IItemSelector selector)
    {
      _selector = selector;
    }

    public void SetTimeConstraints(IAlgorithimTimeConstraints timeConstraints)
    {
      _timeConstraints = timeConstraints;
    }

    public void SetTrialCountConstraints(bool useTrialCount, int trialCount)
    {
      _useTrialCount = useTrialCount;
      _trialCount = trialCount;
    }

    public void Init()
    {
      _trialsGiven = 0;
      _itemCount = 0;
      while (NextTrialWithIndex(_itemCount) != null)
      {
        _itemCount++;
      }
      (_selector as ItemSelectorBase)?.SetNaturalCount(_itemCount);
      _selector?.Initialize();
      _timeConstraints?.Initialize();
    }

    /// <summary>
    /// Fixed trials run once each in their listed order. Otherwise the selector picks each
    /// item (in order without one), for the trial count when one is set or else once per item,
    /// and no trial starts once the time constraint says the run must end.
    /// </summary>
    public TItem NextTrial()
    {
      bool constrained = !_isUsingFixedTrials;
      int runLength = constrained && _useTrialCount ? _trialCount : _itemCount;
      if (_trialsGiven >= runLength || (constrained && _timeConstraints != null && _timeConstraints.MustEnd))
      {
        return null;
      }
      int index = constrained && _selector != null ? _selector.GetNextItem() : _trialsGiven;
      _trialsGiven++;
      return NextTrialWithIndex(index);
    }
  }
}
