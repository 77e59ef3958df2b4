/*
 * Converts the JSON trial array into dataset items through the ParseArray override of
 * DatasetConfigLoader. Each JSON object becomes one item. The cue gets an "Attend " prefix, "base"
 * maps to condition, and both button labels are set to fixed text.
 */
using System.Collections.Generic;

using UnityEngine;

using LightJson;

using EFcognition.Configurable;

using JALVOTIA;


namespace DmccCuedTaskSwitching
{
	/**
		Loads the trial items from a json config file.
		
	*/
	public class DmccCuedTaskSwitchingDatasetConfigLoader: DatasetConfigLoader
	{
		public List<DmccCuedTaskSwitchingDatasetItem> Items {get; set;}

		protected override void ParseArray(JsonArray json)
		{
			// A null array leaves Items untouched, and Items is still null if nothing was parsed
			// before.
			if (json == null) return;

			// Each parse starts a new list, so items from an earlier parse are dropped.
			Items = new List<DmccCuedTaskSwitchingDatasetItem>();
						
			foreach (var item in json)
			{

				var item_cue = (string) item["cue"];

				// Every item gets the same two labels: button 1 pairs vowel with even and button 2
				// pairs consonant with odd. The <BR> tag splits each label across lines when
				// rendered as rich text.
				Items.Add( new DmccCuedTaskSwitchingDatasetItem
				{
					condition = (string) item["base"],
					cue = "Attend " + item_cue,
					probe = (string) item["probe"],
					trialType = (string) item["trialType"],
					correct = (int) item["correctResponse"],
					cueColor = (string) item["cueColor"],
					probeColor = (string) item["probeColor"],
					trialSwitch = (string) item["TrialSwitch"],
					button1Label = "VOWEL<BR>EVEN",
					button2Label = "CONSONANT<BR>ODD"
					
					
				});
			}
		}
	}
	
}
