/*
 * Holds one trial's stimulus fields and timing; a correctResponse of -1 marks a trial that needs
 * no response, which gets the no-response timeout and NA labels.
 */
using UnityEngine;

namespace NewBack2 {
public class Back2DatasetItem {
  // Timing
  public float itiDurationSec = 1f;
  public float stimDisplayTime = 2f;
  public float responseTimoutTime = 8f;
  public float noResponseRequiredTimeoutTime = 5f;
  public string cue;
  public string category;
  public string probe;
  public string task;
  public string responseTyp;
  public string sceneItemMemory;
  public string faceItemMemory;
  public string responseLevel;
  public string inputGateSwitch;
  public string outputGateSwitch;
  public string responseSwitch;
  public int correctResponse;
}
}
