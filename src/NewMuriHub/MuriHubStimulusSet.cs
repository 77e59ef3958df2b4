/*
 * Lookups edited in the inspector that map dataset strings to what is shown: cue keys to outline
 * colours, probe keys to sprites, and response type keys to button labels. The item configurator
 * asks for the "non_match", "match" and "NA" response types and for each trial's cue and probe.
 * Those keys therefore need entries in the asset.
 */
using System;
using UnityEngine;

namespace NewMuriHub
{
// Summary:
// A factory for parts of the stimulus items to be used in an app.
// For instance might contain all of the colors for an stimulus.
[CreateAssetMenu(fileName = "MuriHub", menuName = "Assessment Assets/NewMuri/Hub Stimulus Set", order = 1)]
public class MuriHubStimulusSet : ScriptableObject {

    public string key;

    [KDictionary.Split(30, 70)] public KeyedResponseTypes responseTypes;
    [KDictionary.Split(30, 70)] public KeyedColors cueColors;
    [KDictionary.Split(30, 70)] public KeyedProbes probes;


    // Summary:
    // Get the label for a response type key.
    public string GetRespTypeLabel( string typeKey )
    {
        return responseTypes[typeKey].label;
    }
    
    // Summary:
    // Get the color for a given cue.
    public Color GetCueColor( string name )
    {
        return cueColors[name];
    }

    public Sprite GetProbe( string key ) {
        return probes[key];
    }

    [Serializable]
    public class KeyedResponseTypes : KDictionary<string, KeyedResponse> { }

    [Serializable]
    public class KeyedResponse
    {
        public string label;
        public int keyCode;
    }
    

    [Serializable]
    public class KeyedColors : KDictionary<string, Color> { }

    [Serializable]
    public class KeyedProbes : KDictionary<string, Sprite> { }
}
}
