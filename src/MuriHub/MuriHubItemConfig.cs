/*
 * Per-trial values read by both views: the probe image, the cue colour, the two button labels, the
 * no-response flag and the timings.
 */
using UnityEngine;

namespace MuriHub
{
  public class MuriHubItemConfig
  {
    public Sprite image;
    public Color outlineColor;
    public string choiceA;
    public string choiceB;
    public bool isNoResponse;
    public float stimDisplayTime = 2f;
    public float trialTimoutTime = 10f;
  }

}
