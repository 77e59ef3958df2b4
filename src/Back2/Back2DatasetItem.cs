/*
 * One Back2 trial as loaded from JSON: stimulus and condition labels, the correct response code,
 * and four timing values.
 */
namespace Back2
{
  public class Back2DatasetItem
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
    /// <summary>
    /// Compared with the selected value to score the trial.
    /// </summary>
    public int correctResponse;

    /// <summary>
    /// Defaults; the data source overwrites all four with the timing config for the default,
    /// practice and remedial datasets.
    /// </summary>
    public float itiDurationSec          = 1.0f;
    public float stimDisplayTime         = 2.0f;
    public float trialTimoutTime         = 10.0f;
    public float noResponseRequiredTimeoutTime = 5.0f;

  }
}
