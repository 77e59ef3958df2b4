/*
 * An asset of string-keyed tables: response types map to a button label and key code, cue names
 * map to colours, and probe names map to sprites. The item configurator looks up each trial's cue
 * and probe here. It also looks up the button labels under the keys "NA", "non_match" and "match".
 */
using UnityEngine;

namespace MuriHub
{
  [CreateAssetMenu(fileName = "MuriHub", menuName = "Assessment Assets/MURI/Hub Stimulus Set", order = 1)]
  public class MuriHubStimulusSet : ScriptableObject
  {

    [System.Serializable]
    public class KeyedResponseTypes : KDictionary<string, KeyedResponse> { }

    [System.Serializable]
    public class KeyedResponse
    {
      public string label;
      public int keyCode;
    }

    [System.Serializable]
    public class KeyedColors : KDictionary<string, Color> { }

    [System.Serializable]
    public class KeyedProbes : KDictionary<string, Sprite> { }



    public string key;
    [KDictionary.Split(30f, 70f)]
    public KeyedResponseTypes responseTypes;
    [KDictionary.Split(30f, 70f)]
    public KeyedColors cueColors;
    [KDictionary.Split(30f, 70f)]
    public KeyedProbes probes;

    public string GetRespTypeLabel(string typeKey)
    {
      return responseTypes[typeKey].label;
    }

    public Color GetCueColor(string name) {
      return cueColors[name];
    }

    public Sprite GetProbe(string key) {
      return probes[key];
    }


  }
}
