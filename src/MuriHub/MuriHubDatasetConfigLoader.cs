/*
 * Turns a JSON array into dataset items, one per element. Each named field is read and cast to
 * string, except correctResponse, which is read as an int. A null array returns early without
 * creating the list.
 */
using System.Collections.Generic;
using LightJson;
using JALVOTIA;

namespace MuriHub
{

  public class MuriHubDatasetConfigLoader : DatasetConfigLoader
  {
    /// <summary>
    /// Because it is declared with new, this typed list hides the base class Items, so callers must
    /// hold the loader as MuriHubDatasetConfigLoader to see it.
    /// </summary>
    public new List<MuriHubDatasetItem> Items { get; set; }

    protected override void ParseArray(JsonArray json)
    {
      if (json == null) { return; }
      Items = new List<MuriHubDatasetItem>();

      foreach (JsonValue jsonItem in json)
      {
        Items.Add(new MuriHubDatasetItem
        {
          cue = (string)jsonItem["cue"],
          category = (string)jsonItem["category"],
          probe = (string)jsonItem["probe"],
          task = (string)jsonItem["task"],
          responseTyp = (string)jsonItem["responseTyp"],
          sceneItemMemory = (string)jsonItem["sceneItemMemory"],
          faceItemMemory = (string)jsonItem["faceItemMemory"],
          responseLevel = (string)jsonItem["responseLevel"],
          inputGateSwitch = (string)jsonItem["inputGateSwitch"],
          outputGateSwitch = (string)jsonItem["outputGateSwitch"],
          responseSwitch = (string)jsonItem["responseSwitch"],
          correctResponse = (int)jsonItem["correctResponse"]
        });
      }
    }

  }

}
