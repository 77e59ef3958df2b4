/*
 * Trial configuration in display form: StimConfig and ResponseConfig hold a Sprite where the
 * dataset item holds shape and image names. They keep that item's labels, timings and position.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NewSelneZo {
    public class SelneZoItemConfig {
        public SelneZoTimingConfig timingConfig;
        public string stimALabel;
        public string stimBLabel;
        public string probeLabel;
        public List<StimConfig> stimConfigs;
        public List<ResponseConfig> responseConfigs;
        public Dictionary<string, Color> colorDictionary;
    }

    public class StimConfig {
        public string slotName;
        public Sprite sprite;
        public string label;
        public ElementTiming fixationTiming;
        public string topLabel;
        public string bottomLabel;
        public string bottomLabelColor;
    }

    public class ResponseConfig {
        public string state;
        public Sprite sprite;
        public string label;
        public ElementTiming timing;
        /// <summary>
        /// ResponseConfig carries an orientationName, which the parsed response items do not have.
        /// </summary>
        public string orientationName;
        public string position;
    }
}
