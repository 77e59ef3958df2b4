/*
 * Reads a JSON object into a navigation trial config whose only field is the list of directions;
 * keys other than "Directions" are ignored, and a missing key leaves Directions null.
 */
using BGC.MonoUtility;
using EFMatConstants;
using LightJson;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GoNoGo
{
    public class GoNoGoNavTrialDataConfig
    {
        public List<GoNoGoDirection> Directions;

        public static GoNoGoNavTrialDataConfig FromJson(JsonObject jsonObject)
        {
            GoNoGoNavTrialDataConfig returnVal = new GoNoGoNavTrialDataConfig();

            foreach (var (key, value) in jsonObject)
            {
                switch (key)
                {
                    case "Directions":
                        // Each array entry must be a string naming a GoNoGoDirection member
                        // exactly, since this Enum.Parse overload is case-sensitive and throws on
                        // an unknown name, so one bad entry fails the whole parse.
                        returnVal.Directions = value.AsJsonArray.Select(x => (GoNoGoDirection)System.Enum.Parse(typeof(GoNoGoDirection), x.AsString)).ToList();
                        break;
                }
            }

            return returnVal;
        }
    }
}
