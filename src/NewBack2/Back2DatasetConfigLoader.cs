/*
 * Turns the parsed JSON trial array into Back2DatasetItem objects, one per array element and in
 * order, copying the string fields by key and correctResponse as an integer.
 */
using System;
using System.Collections.Generic;
using LightJson;
using NewMuri;
using UnityEngine;

namespace NewBack2 {
public class Back2DatasetConfigLoader : DatasetConfigLoader {
  public List<Back2DatasetItem> Items { get; set; }

  protected override void ParseArray(JsonArray json) {
    // A null array leaves Items as it was, which is null unless it was set earlier.
    if (json == null) {
      return;
    }
    // Each call replaces the previous list rather than appending to it.
    Items = new List<Back2DatasetItem>();
    foreach (JsonValue value in json) {
      Debug.Log(String.Format("correctResponse: {0}\n", value["correctResponse"]));
      // Timing fields keep their class defaults here; Back2DataSource overwrites them afterwards.
      Items.Add(new Back2DatasetItem {cue = (string)value["cue"],
                                      category = (string)value["category"],
                                      probe = (string)value["probe"],
                                      task = (string)value["task"],
                                      responseTyp = (string)value["responseTyp"],
                                      sceneItemMemory = (string)value["sceneItemMemory"],
                                      faceItemMemory = (string)value["faceItemMemory"],
                                      responseLevel = (string)value["responseLevel"],
                                      inputGateSwitch = (string)value["inputGateSwitch"],
                                      outputGateSwitch = (string)value["outputGateSwitch"],
                                      responseSwitch = (string)value["responseSwitch"],
                                      correctResponse = (int)value["correctResponse"]});
    }
  }
}
}
