/*
 * Turns the dataset's JSON array into MuriHubDatasetItem objects, one per element and in file
 * order. An element's position is therefore the index that the fixed trial string refers to.
 */
using System.Collections.Generic;
using LightJson;
using NewMuri;

namespace NewMuriHub
{
// Summary:
// Contract to build concrete implementations of dataset loader
public class MuriHubDatasetConfigLoader : DatasetConfigLoader
{
    public List<MuriHubDatasetItem> Items { get; set; }

    protected override void ParseArray(JsonArray json)
    {
        // On a null array, Items keeps whatever value it already had.
        if (json == null)
            return;

        // Items is replaced, not appended to, each time an array is parsed.
        Items = new List<MuriHubDatasetItem>();
        foreach (JsonValue item in json)
        {
            // Each field is read by its JSON key. correctResponse is the only integer; a value of
            // 0 later makes the item configurator put "NA" on both buttons.
            Items.Add(
                new MuriHubDatasetItem()
                {
                    cue = (string)item["cue"],
                    category = (string)item["category"], 
                    probe = (string)item["probe"], 
                    task = (string)item["task"], 
                    responseTyp = (string)item["responseTyp"], 
                    sceneItemMemory = (string)item["sceneItemMemory"], 
                    faceItemMemory = (string)item["faceItemMemory"], 
                    responseLevel = (string)item["responseLevel"],
                    inputGateSwitch = (string)item["inputGateSwitch"], 
                    outputGateSwitch = (string)item["outputGateSwitch"], 
                    responseSwitch = (string)item["responseSwitch"],
                    correctResponse = (int)item["correctResponse"]
                }
            );
        }

    }

}
}
