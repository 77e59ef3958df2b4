using System.Collections.Generic;
using LightJson;

namespace NewDmccSternberg
{

public class DmccSternbergDatasetConfigLoader : NewMuri.DatasetConfigLoader
{
    // array of trial items
    public List<DmccSternbergDatasetItem> Items { get; set; }

	/// <summary>
	/// Items are appended in block order baseline, proactive, reactive, so fixed-trial indices
	/// count across all three blocks. A block that is not an array is skipped.
	/// </summary>
	protected override void ParseJson(JsonObject json) {
		Items = new List<DmccSternbergDatasetItem>();
		ParseArray(json["baseline"].AsJsonArray);
		ParseArray(json["proactive"].AsJsonArray);
		ParseArray(json["reactive"].AsJsonArray);
	}

	protected override void ParseArray(JsonArray json) {
		if (json == null) {
			return;
		}

		if (Items == null) {
			Items = new List<DmccSternbergDatasetItem>();
		}

		// Create a dataset item for each of the items in the logic_block.
		foreach (JsonValue trial in json) {
			// Every item gets the same NO/YES labels; timing is filled in later from config.
			DmccSternbergDatasetItem datasetItem = new DmccSternbergDatasetItem {
				probe = (string)trial["probe"],
				correct = (int)trial["correct"],
				button1Label = "NO",
				button2Label = "YES",
			};

			AddWords(trial["words"].AsJsonArray, datasetItem);

			Items.Add(datasetItem);
		}
	}

	/// <summary>
	/// words holds list 1, then list 2. List 1 keeps its terminating empty entry; empty entries in
	/// list 2 are dropped.
	/// </summary>
	private void AddWords(JsonArray words, DmccSternbergDatasetItem item) {
		item.list1 = new List<string>();
		int list1Length = LengthOfList1(words);
		for (int i = 0; i < list1Length; i++) {
			item.list1.Add((string)words[i]);
		}

		item.list2 = new List<string>();
		for (int i = list1Length; i < words.Count; i++) {
			// Last list can sometimes have empty slots
			if (words[i] != "") {
				item.list2.Add((string)words[i]);
			}
		}
	}

	// List 1 terminates with an empty string; its length runs up to and including that entry.
	// Lengths outside 1-3 fall back to 4.
	private int LengthOfList1(JsonArray words) {
		int first = -1;
		for (int i = 0; i < words.Count; i++) {
			if (words[i] == "") {
				first = i;
				break;
			}
		}

		// Example: ["A","B","","C"] has the empty entry at 2, giving length 3; with no empty entry
		// first becomes 0 and the length falls back to 4.
		first++;

		if (first < 1 || first >= 4) {
			first = 4;
		}
		return first;
	}
}

}  // end namespace NewDmccSternberg
