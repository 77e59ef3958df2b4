/*
 * One trial's fields as read from the dataset, plus the inter-trial, stimulus display and timeout
 * durations in seconds. The data source overwrites these duration defaults from the timing config.
 */
namespace MuriHub
{
  public class MuriHubDatasetItem
  {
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
    public float itiDurationSec = 1f;
    public float stimDisplayTime = 2f;
    public float trialTimoutTime = 10f;
  }

}
