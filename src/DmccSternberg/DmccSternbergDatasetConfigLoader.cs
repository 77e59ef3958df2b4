/*
 * Reads a Sternberg trial dataset from JSON into one flat Items list. It takes the baseline,
 * proactive and reactive arrays in that order, so item indices run on across the three groups.
 * Each entry gives a probe, a correct answer index and a words array, which AddWords splits into
 * two word lists; the button labels are always set to NO and YES.
 */
using System.Collections.Generic;
using UnityEngine;
using LightJson;
using JALVOTIA;


namespace DmccSternberg
{
	public class DmccSternbergDatasetConfigLoader : DatasetConfigLoader
	{
		public List<DmccSternbergDatasetItem> Items { get; set; }


		protected override void ParseJson(JsonObject json)
		{
			Items = new List<DmccSternbergDatasetItem>();

			ParseArray(json["baseline"]);
			ParseArray(json["proactive"]);
			ParseArray(json["reactive"]);
		}


		protected override void ParseArray(JsonArray json)
		{
			if (json == null)
			{
				return;
			}

			if (Items == null)
			{
				Items = new List<DmccSternbergDatasetItem>();
			}

			foreach (JsonValue v in json)
			{
				var item = new DmccSternbergDatasetItem
				{
					probe = v["probe"],
					correct = v["correct"],
					button1Label = "NO",
					button2Label = "YES"
				};

				AddWords(v["words"].AsJsonArray, item);

				Items.Add(item);
			}
		}


		private void AddWords(JsonArray words, DmccSternbergDatasetItem item)
		{
			item.list1 = new List<string>();
			int list1Length = LengthOfList1(words);
			for (int i = 0; i < list1Length; i++)
			{
				item.list1.Add(words[i]);
			}

			item.list2 = new List<string>();
			for (int i = list1Length; i < words.Count; i++)
			{
				if (words[i] != "")
				{
					item.list2.Add(words[i]);
				}
			}
		}


		/// <summary>
		/// Finds where list1 ends: one past the first empty string, kept between 1 and 4. For
		/// ["a","b","","c"] the empty string is at 2, giving 3, so list1 holds "a","b","" and list2
		/// holds "c". With no empty string, or one at index 3 or later, list1 takes 4 entries.
		/// </summary>
		private int LengthOfList1(JsonArray words)
		{
			int delimiterIndex = -1;
			for (int i = 0; i < words.Count; i++)
			{
				if (words[i] == "")
				{
					delimiterIndex = i;
					break;
				}
			}

			delimiterIndex++;
			if (delimiterIndex < 1 || delimiterIndex >= 4)
			{
				delimiterIndex = 4;
			}

			return delimiterIndex;
		}
	}
}
