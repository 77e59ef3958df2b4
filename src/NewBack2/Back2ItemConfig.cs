/*
 * Display settings for one trial, refilled by Back2ItemConfigurator for each trial: image, outline
 * color, labels and timing.
 */
using UnityEngine;

namespace NewBack2 {
public class Back2ItemConfig {
  public float stimDisplayTime = 2f;
  public float responseTimeOutTime = 7f;
  public Sprite image;
  public Color outlineColor;
  public string choiceA;
  public string choiceB;
  public bool isNoResponse;
}
}
