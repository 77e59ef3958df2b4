/*
 * Turns the parsed JSON array of trial rows into one item per entry, in array order. Each call
 * replaces Items with a new list, but a null array returns early and leaves Items as it was.
 */
using System.Collections.Generic;
using BGC.Utility;
using LightJson;
using NewMuri;
using UnityEngine;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingDatasetConfigLoader : DatasetConfigLoader
	{
        public List<DmccCuedTaskSwitchingDatasetItem> Items { get; set; }
        protected override void ParseArray(JsonArray json)
        {
            if (json == null) return;
            Items = new List<DmccCuedTaskSwitchingDatasetItem>();

            foreach (JsonValue entry in json)
            {
                // The displayed cue is the JSON cue value prefixed with "Attend ", so "letter"
                // becomes "Attend letter". The button labels are the same for every item and are
                // not read from JSON.
                string cueName = (string)(entry["cue"]);
                Items.Add(new DmccCuedTaskSwitchingDatasetItem() { condition = (string)(entry["base"]),
                    cue = "Attend " + cueName, probe = (string)(entry["probe"]),
                    trialType = (string)(entry["trialType"]),
                    correct = (int)(entry["correctResponse"]), cueColor = (string)(entry["cueColor"]), 
                    probeColor = (string)(entry["probeColor"]), trialSwitch = (string)(entry["TrialSwitch"]),
                    button1Label = "VOWEL<BR>EVEN", button2Label = "CONSONANT<BR>ODD"
                });
            }
        }

    }
}
