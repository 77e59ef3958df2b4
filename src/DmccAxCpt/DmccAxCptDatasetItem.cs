/*
 * Describes one trial's stimuli and correct answer as read from JSON, plus durations and timeouts
 * that the data source copies from the timing config. The item configurator reads these fields to
 * set up each trial.
 */
using System.Collections.Generic;
using UnityEngine;
using DmccAxCpt;
using LightJson;

namespace DmccAxCpt
{
    public class DmccAxCptDatasetItem
    {
        public string condition;
        public string cue;
        public int cueCorrectResponse;
        public string probe;
        
        public string borderColorString;
        public Color borderColorObject;
        
        public string trialType;
        public string bcPosition;       // up = 1, center = 0, below = -1
        public int correct;             // what button corresponds to correct
        public float cueDuration;
        public float delayDuration;
        public float borderDuration;
        public float probeDuration;
        public float itiDuration;
        public float response1Timeout;
        public float response2Timeout;
        public string button1Label;
        public string button2Label;
        /// <summary>
        /// HasTrialElements is false when this list is null or empty, and that value becomes
        /// UsesElements in the trial config.
        /// </summary>
        public List<JsonObject> trialElements { get; set; }    // optional
        public bool HasTrialElements { get => trialElements != null && trialElements.Count > 0; }
    }
}
