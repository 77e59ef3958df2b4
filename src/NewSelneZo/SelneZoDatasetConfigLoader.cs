/*
 * Parses the trial JSON into SelneZoDatasetItem objects. ParseJson reads the timing section
 * first, then colours, then named trial elements, and the trials last. The trials need the earlier
 * parts: each one looks up fixation and response timings and receives the colour dictionary. All
 * items share that one dictionary, and they share the ElementTiming objects from the timing table.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using NewMuri;

namespace NewSelneZo {
    public class SelneZoDatasetConfigLoader : DatasetConfigLoader {
        private Dictionary<string, ElementTiming> _elementTiming;
        private Dictionary<string, Color> _colorDictionary;

        public List<SelneZoDatasetItem> Items { get; set; }
        public Dictionary<string, LightJson.JsonObject> TrialElements { get; set; }
        
        protected override void ParseJson(LightJson.JsonObject json) {
            ParseTiming(json["timing"].AsJsonObject);
            ParseColor(json["color"].AsJsonObject);
            ParseTrialElements(json["trialElements"].AsJsonObject);
            ParseArray(json["trials"].AsJsonArray);
        }

        private void ParseTrialElements(LightJson.JsonObject json) {
            if (json == null) {
                return;
            }
            TrialElements = new Dictionary<string, LightJson.JsonObject>();
            foreach (var entry in json) {
                TrialElements.Add(entry.Key, entry.Value.AsJsonObject);
            }
        }

        private void ParseTiming(LightJson.JsonObject json) {
            _elementTiming = new Dictionary<string, ElementTiming>();
            // Each entry needs numeric delay and dur fields and is stored under its own key.
            foreach (var entry in json) {
                _elementTiming.Add(entry.Key, new ElementTiming {
                    delay = (float) entry.Value["delay"].AsNumber,
                    duration = (float) entry.Value["dur"].AsNumber,
                });
            }
        }
        
        /// <summary>
        /// Returns the shared ElementTiming for the key, so changing it changes every item that
        /// holds it. An unknown key logs an error and yields a new timing with float.MaxValue in
        /// both fields.
        /// </summary>
        ElementTiming TimingWithKey(string key) {
            if (_elementTiming.TryGetValue(key, out var timing)) {
                return timing;
            }
            Debug.LogError($"No timing found for key: {key}");
            return new ElementTiming {delay = float.MaxValue, duration = float.MaxValue};
        }

        protected override void ParseArray(LightJson.JsonArray json) {
            if (json == null) {
                return;
            }
            Items = new List<SelneZoDatasetItem>();
            foreach (var trialJson in json) {
                Debug.Log($"trialJsone: {trialJson}\n");
                
                // Every trial needs a meta object with condition, trial_n and congruency.
                var meta = trialJson["meta"].AsJsonObject;
                // itiDuration starts at 0.25 and is replaced later by the data source. stimA,
                // stimB and probe are the same constants for every trial, and correctResponse
                // becomes the index the evaluator matches.
                Items.Add(new SelneZoDatasetItem {
                    itiDuration = 0.25f,
                    
                    stimA = "solid",
                    stimB = "dotted",
                    probe = "edge",
                    stimulusItems = StimulusItems(trialJson["stim"].AsJsonObject),
                    responseItems = ResponseItems(trialJson["response"].AsJsonObject),
                    colorDictionary = _colorDictionary,
                    correct = (int)trialJson["correctResponse"],
                    condition = (string)meta["condition"],
                    trialNumber = (int)meta["trial_n"],
                    congruency = (int)meta["congruency"]
                });
            }
        }

        private void ParseColor(LightJson.JsonObject json) {
            if (json == null) {
                return;
            }
            _colorDictionary = new Dictionary<string, Color>();
            foreach (var entry in json) {
                var key = entry.Key;
                var colorString = entry.Value.ToString();
                // This key is skipped and never parsed as a colour.
                if (key == "* NOTE")
                    continue;

                // Quotes are trimmed from the value's text before parsing, e.g. a quoted #FF0000
                // becomes #FF0000, which parses to red.
                colorString = colorString.Trim('"');
                // Values that ColorUtility cannot parse are logged and left out of the dictionary.
                if (ColorUtility.TryParseHtmlString(colorString, out var color)) {
                    _colorDictionary[key] = color;
                }
                else {
                    Debug.LogWarning($"Failed to parse color string for: {key}");
                }
            }
        }
        
        /// <summary>
        /// Builds one item per entry of the stim elements array, in order. A label of "na" becomes
        /// an empty string, and every item gets the shared fixation timing.
        /// </summary>
        List<SelneZoStimulusItem> StimulusItems(LightJson.JsonObject stimJson) {
            var elements = (LightJson.JsonArray)stimJson["elements"];
            var items = new List<SelneZoStimulusItem>();
            foreach (var element in elements) {
                items.Add(new SelneZoStimulusItem {
                    slotName = (string) element["slot"],
                    shapeName = (string) element["shape"],
                    colorName = (string) element["color"],
                    orientationName = (string) element["orientation"],
                    edgeName = (string) element["edge"],
                    label = element["label"] == "na" ? "" : (string) element["label"],
                    topLabel = (string) element ["topLabel"],
                    bottomLabel = (string) element ["bottomLabel"],
                    bottomLabelColor = (string) element ["bottomLabelColor"],
                    fixationTiming = TimingWithKey("fixation")
                });
            }
            return items;
        }
        
        List<MurMultiResponseItem> ResponseItems(LightJson.JsonObject responseJson) {
            var elements = (LightJson.JsonArray)responseJson["elements"];
            var items = new List<MurMultiResponseItem>();
            foreach (var element in elements) {
                // Image and label come from the nested element object, while state and position
                // sit on the outer entry; each item gets the response timing.
                var respElement = element["element"];
                items.Add(new MurMultiResponseItem {
                    state = (string) element["state"],
                    imageName = (string) respElement["image"],
                    label = respElement["label"] == "na" ? "" : (string) respElement["label"],
                    timing = TimingWithKey("response"),
                    position = (string)element["position"],
                });
            }
            return items;
        }

        /// <summary>
        /// Maps the trial's element names to objects from TrialElements, keeping order and skipping
        /// unknown names. It needs TrialElements, which stays null when the trialElements section
        /// is null.
        /// </summary>
        List<LightJson.JsonObject> ElementsForTrail(LightJson.JsonObject trialJson) {
            var results = new List<LightJson.JsonObject>();
            foreach (var keyJson in (LightJson.JsonArray) trialJson["elements"]) {
                if (TrialElements.TryGetValue(keyJson.AsString, out var element)) {
                    results.Add(element);
                }
            }
            return results;
        }
    }
}
