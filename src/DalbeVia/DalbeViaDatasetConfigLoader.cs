/*
 * Parses the JSON array of trial objects into Items. It maps the keys TrialN, stim, r1, r2, ans,
 * type and TrialSwitch onto the dataset item fields.
 */
using System.Collections.Generic;
using JALVOTIA;
using UnityEngine;

namespace DalbeVia
{

    public class DalbeViaDatasetConfigLoader : DatasetConfigLoader
    {
        public List<DalbeViaDatasetItem> Items {get; set;}

        protected override void ParseArray(LightJson.JsonArray json)
        {
            // A null array returns early and leaves Items as it was, which is null if it was never
            // set.
            if (json == null) {
                return;
            }
            // Each parse starts a new list rather than appending to an earlier one.
            Items = new List<DalbeViaDatasetItem>();
            foreach (LightJson.JsonValue val in json) {
                DalbeViaDatasetItem item = new DalbeViaDatasetItem {
                    trialN = (int)val["TrialN"],
                    stim = (string)val["stim"],
                    resp1 = (string)val["r1"],
                    resp2 = (string)val["r2"],
                    correct = (int)val["ans"],
                    type = (string)val["type"],
                    trialSwitch = (string)val["TrialSwitch"],
                };
                Items.Add(item);
            }
        }

    }
}
