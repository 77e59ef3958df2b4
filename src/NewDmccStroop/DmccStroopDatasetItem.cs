/*
 * Describes one trial row: condition and stimulus labels, the stimulus colour and the colour the
 * evaluator expects, per-trial timing, and structured stimulus and response elements. The
 * string-typed stimulus, flanker and response element classes sit beside DisplayElement,
 * ResponseItem and ResponseKey, which hold Unity Color and KeyCode values instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NewMuri;
using TaskPattern;

namespace NewDmccStroop
{
    public class DmccStroopDatasetItem : IMuriDatasetItem
    {
        public string condition;
        public string trialType;
        public int trialN;
        public string trialSwitch;
        public string stimLabel;
        public string stimColor;
        /// <summary>
        /// Compared case-insensitively with the chosen response colour by DmccStroopTrialEvaluator;
        /// it must not be null when a trial is evaluated.
        /// </summary>
        public string correctColor;
        public int correct;
        /// <summary>
        /// stimulusDuration, iti and blankDuration are overwritten from the timing config for the
        /// default, practice and remedial datasets; delay1Duration and delay2Duration are not.
        /// </summary>
        public float stimulusDuration;
        public float iti;
        /// <summary>
        /// The 0.250 default survives only on items that never pass through ApplyTiming.
        /// </summary>
        public float blankDuration = 0.250f;
        public float delay1Duration;
        public float delay2Duration;

        public Dictionary<string, Color> ColorDict { get; set; }

        public Dictionary<string, KeyCode> KeyDict { get; set; }

        public List<DisplayElement> stimulusElements;
        public List<ResponseItem> responseElements;
        public StimulusFlankers Flankers;
        public string BackgroundColor;
        public bool ShowBackground;

        /// <summary>
        /// Stimulus and Responses start null, so code that reads them must handle a row that lacks
        /// them.
        /// </summary>
        public List<DmccStroopDataSetStimulusItem> Stimulus = null;
        public List<DmccStroopDataSetResponseItem> Responses = null;
    }

    public class DmccStroopDataSetStimulusItem
    {
        public string Type;
        public string Label;
        public string Color;
        public string Background;
        public string Timing;
        /// <summary>
        /// Here OptTiming is a structured ElementTiming, while Flanker.OptTiming is a plain string.
        /// </summary>
        public ElementTiming OptTiming;
        public List<Flanker> Before;
        public List<Flanker> After;
    }

    public class DisplayElement
    {
        public string Type;
        public string Label;
        public Color Color;
        public Color Background;
        public ElementTiming Timing;
    }

    public class StimulusFlankers
    {
        public List<DisplayElement> Before;
        public List<DisplayElement> After;
    }

    public class ElementTiming
    {
        public float delay;
        public float duration;
    }

    public class ResponseItem
    {
        public string Value;
        public string State;
        public ResponseKey responseKey;
        public DisplayElement Element;
    }

    public class ResponseKey
    {
        public KeyCode Key;
        public string Label;
    }

    public class Flanker
    {
        public string Type;
        public string Label;
        public string Color;
        public string Background;
        public string OptTiming;
    }

    [Serializable]
    public class DmccStroopDataSetResponseItem
    {
        public KeyCode Key;
        public string Value;
        public string State;
        public ResponseElement Element;
        public string OptKbKey;
    }

    [Serializable]
    public class ResponseElement
    {
        public string Type;
        public string Label;
        public string Color;
        public string Background;
    }
}
