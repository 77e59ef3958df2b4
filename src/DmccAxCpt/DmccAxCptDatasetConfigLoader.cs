/*
 * Parses the task JSON into trial items. Colors are read first and trial elements second, because
 * ParseArray looks up each trial's border color in Colors and its element names in TrialElements.
 * The trials array comes last. Parsed items are exposed through Items for DmccAxCptDataset to
 * select from.
 */
using System.Collections.Generic;
using UnityEngine;
using LightJson;
using JALVOTIA;
using JALVOTIA.Core;

namespace DmccAxCpt
{
    public class DmccAxCptDatasetConfigLoader : DatasetConfigLoader
    {
        public List<DmccAxCptDatasetItem> Items { get; set; }
        public Dictionary<string, JsonObject> TrialElements { get; set; }
        public Dictionary<string, Color> Colors { get; set; }

        protected override void ParseJson(JsonObject json)
        {
            ParseColors((JsonObject)json["colors"]);
            ParseTrialElements((JsonObject)json["trialElements"]);
            ParseArray((JsonArray)json["trials"]);
        }

        private void ParseTrialElements(JsonObject json)
        {
            TrialElements = new Dictionary<string, JsonObject>();
            // Each named element is kept as its raw JSON object and is attached to trials by name
            // later.
            foreach (KeyValuePair<string, JsonValue> pair in json)
            {
                TrialElements.Add(pair.Key, (JsonObject)pair.Value);
            }
        }

        protected override void ParseArray(JsonArray json)
        {
            // A missing "trials" array leaves Items unchanged.
            if (json == null) {return;}

            Items = new List<DmccAxCptDatasetItem>();
            foreach (JsonValue item in json)
            {
                // Every borderColor must be a key of the "colors" object, or the dictionary lookup
                // throws. The button labels are fixed here and not read from the JSON. The timing
                // fields are left for the data source to fill.
                Items.Add(new DmccAxCptDatasetItem
                {
                    condition = (string)item["condition"],
                    cue = (string)item["cue"],
                    cueCorrectResponse = (int)item["cue_correctResp"],
                    probe = (string)item["probe"],
                    borderColorString = (string)item["borderColor"],
                    borderColorObject = Colors[(string)item["borderColor"]],
                    trialType = (string)item["trialType"],
                    bcPosition = (string)item["bcPosition"],
                    correct = (int)item["correctResponse"],
                    button1Label = "Other",
                    button2Label = "AX",
                    
                    trialElements = ElementsForTrail((JsonObject)item)
                });
            }
        }

        private void ParseColors(JsonObject json)
        {
            Colors = new Dictionary<string, Color>();
            foreach (KeyValuePair<string, JsonValue> pair in json)
            {
                // Accepts HTML color strings such as "#FF0000" or named colors. Any other value is
                // logged and stored as black, so trials that use that key still load.
                if(ColorUtility.TryParseHtmlString((string)pair.Value, out Color col))
                {
                    Colors.Add(pair.Key, col);
                }
                else
                {
                    Debug.LogError("Color " + pair.Key + "could not be added. Defaulting to black.");
                    Colors.Add(pair.Key, Color.black);
                }
            }
        }

        private List<JsonObject> ElementsForTrail(JsonObject trialJson)
        {
            var result = new List<JsonObject>();
            // Keeps the order of the trial's "elements" list. Names with no match in TrialElements
            // are dropped without a message, so the result can be shorter than the list or empty.
            foreach (JsonValue key in (JsonArray)trialJson["elements"])
            {
                if(TrialElements.TryGetValue(key.AsString, out JsonObject el))
                {
                    result.Add(el);
                }
            }
            return result;
        }
    }
}
