/*
 * One trial's data: cue, probe, condition, border and button fields, the indices the evaluator
 * compares answers with, and timing fields. The data source overwrites every duration, timeout and
 * fixedStimDuration value from its timing config, replacing whatever they held before.
 */
using System.Collections.Generic;
using LightJson;
using UnityEngine;
using NewJalvotia;

namespace NewDmccAxCpt
{
    public class DmccAxCptDatasetItem
    {
        public List<JsonObject> trialElements { get; set; }
        public bool HasTrialElements { get { return trialElements != null && trialElements.Count > 0; } }

        public string condition;
        public string cue;
        public int cueCorrectResponse;
        public string probe;
        public string borderColorString;
        public Color borderColorObject;
        public string trialType;
        public string bcPosition;
        public int correct;

        public float cueDuration;
        public float delayDuration;
        public float borderDuration;
        public float probeDuration;
        public float itiDuration;

        public float response1Timeout;
        public float response2Timeout;

        public bool fixedStimDuration;

        public string button1Label;
        public string button2Label;
    }
}
