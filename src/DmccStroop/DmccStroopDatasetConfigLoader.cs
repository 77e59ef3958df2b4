using System.Collections.Generic;
using System.Linq;
using JALVOTIA;
using LightJson;
using UnityEngine;

namespace DmccStroop
{
    /// <summary>
    /// Parses a trial file holding "colors", the response colours in the order of their buttons,
    /// each name with its HTML colour, and "trials", each a word (stimLabel) in an ink (stimColor)
    /// with the colour to answer (correctColor). Every trial gets the colours and a response for
    /// each of them, whose value is the colour's name.
    /// </summary>
    public class DmccStroopDatasetConfigLoader : DatasetConfigLoader, IDmccStroopDatasetConfigLoader
    {
        public List<DmccStroopDatasetItem> Items { get; set; }

        protected override void ParseJson(JsonObject json)
        {
            var colors = new Dictionary<string, Color>();
            var responses = new List<ResponseItem>();
            foreach (KeyValuePair<string, JsonValue> pair in json["colors"].AsJsonObject)
            {
                ColorUtility.TryParseHtmlString(pair.Value.AsString, out Color color);
                colors.Add(pair.Key, color);
                responses.Add(new ResponseItem { Value = pair.Key, Element = new DisplayElement { Label = pair.Key, Color = color } });
            }
            Items = json["trials"].AsJsonArray.Select(trial => new DmccStroopDatasetItem
            {
                condition = trial["condition"].AsString,
                trialType = trial["trialType"].AsString,
                trialN = trial["trialN"].AsInteger,
                stimLabel = trial["stimLabel"].AsString,
                stimColor = trial["stimColor"].AsString,
                correctColor = trial["correctColor"].AsString,
                ColorDict = colors,
                responseElements = responses
            }).ToList();
        }
    }

    /// <summary>
    /// The data source parses the trial file into this loader too; nothing reads its items.
    /// </summary>
    public class KADmccStroopDatasetConfigLoader : DmccStroopDatasetConfigLoader { }
}
