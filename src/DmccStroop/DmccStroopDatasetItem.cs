/*
 * Describes one trial: condition labels, the word, ink and correct colour strings, colour and key
 * lookup tables, timings, and the stimulus and response elements. The DmccStroopDataSet… types,
 * Flanker and ResponseElement hold colours and timing as strings. DisplayElement, ResponseItem,
 * ResponseKey and ElementTiming hold Unity Color, KeyCode and float values instead. The data
 * source overwrites stimulusDuration, iti and blankDuration on every item of the main, practice
 * and remedial datasets, so the 0.25 default only survives on items that skip that step.
 */
using UnityEngine;
using System.Collections.Generic;
using JALVOTIA;

namespace DmccStroop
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
        /// The evaluator compares this string, ignoring case, with the colour string of the chosen
        /// response.
        /// </summary>
        public string correctColor;
        public System.Collections.Generic.Dictionary<string, Color> ColorDict { get; set; }
        public System.Collections.Generic.Dictionary<string, KeyCode> KeyDict { get; set; }

        public int correct;

        public float stimulusDuration;
        public float iti;
        public float blankDuration = 0.25f;

        public float delay1Duration;
        public float delay2Duration;

        public List<DisplayElement> stimulusElements;
        public List<ResponseItem> responseElements;

        public StimulusFlankers Flankers;
        public string BackgroundColor;
        public bool ShowBackground;

        public List<DmccStroopDataSetStimulusItem> Stimulus;
        public List<DmccStroopDataSetResponseItem> Responses;

    }

    /// <summary>
    /// Raw stimulus entry; OptTiming is typed, while Timing and the flanker timings stay strings.
    /// </summary>
    public class DmccStroopDataSetStimulusItem
    {
        public string Type;
        public string Label;
        public string Color;
        public string Background;
        public string Timing;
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

    /// <summary>
    /// Delay and duration are plain floats; no unit is enforced here.
    /// </summary>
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

    /// <summary>
    /// Serializable so Unity's serializer can read and write the response entries and their
    /// elements.
    /// </summary>
    [System.Serializable]
    public class DmccStroopDataSetResponseItem
    {
        public KeyCode Key;
        public string Value;
        public string State;
        public ResponseElement Element;

        public string OptKbKey;
    }

    [System.Serializable]
    public class ResponseElement
    {
        public string Type;
        public string Label;
        public string Color;
        public string Background;
    }
}
