/*
 * One trial's display settings, read by both views: image, outline colour, button labels,
 * no-response flag and timing.
 */
using UnityEngine;

namespace NewMuriHub
{
// Summary:
// Configuration for building an instance of a Stimulus or Response item, template
public class MuriHubItemConfig
{
    public Sprite image;
    public Color outlineColor;
    public string choiceA;
    public string choiceB;

    public bool isNoResponse;

    public float stimDisplayTime = 2;
    public float trialTimoutTime = 10;
}
}
