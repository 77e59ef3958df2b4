/*
 * Turns a JSON array of trial objects into LanneVoDatasetItem entries in array order, so item
 * positions match the indices used in fixed trial strings.
 */
using System.Collections.Generic;
using JALVOTIA;
using LightJson;

namespace LanneVo
{
    public class LanneVoDatasetConfigLoader : DatasetConfigLoader
    {
        public List<LanneVoDatasetItem>  Items { get; set; }
        
        protected override void ParseArray(JsonArray json)
        {
            // A null array leaves Items unchanged, which is null if nothing set it before.
            if (json == null)
            {
                return;
            }
            Items = new List<LanneVoDatasetItem>();
            // Each object must carry the keys exactly as spelled, including the capitalised TrialN
            // and TrialSwitch. ans becomes correct, and lt and rt become the left and right
            // stimuli.
            foreach (var item in json)
            {
                // trialN,stimLeft,stimRight,resp1,resp2,correct,trialType,trialSwitch
                 Items.Add(new LanneVoDatasetItem() 
                    {
                        trialN    = (int)item["TrialN"],
                        stimLeft  = (string)item["lt"],
                        stimRight = (string)item["rt"],
                        resp1     = (string)item["r1"],
                        resp2     = (string)item["r2"],
                        correct   = (int)item["ans"],
                        trialType = (string)item["type"],
                        trialSwitch = (string)item["TrialSwitch"]
                    }
                 );
             }
        }
    }
}
