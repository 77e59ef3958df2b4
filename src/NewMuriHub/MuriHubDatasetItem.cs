/*
 * One trial as parsed from the dataset JSON. cue and probe pick the outline colour and image, and
 * a correctResponse of 0 shows "NA" labels. The data source overwrites the timing fields.
 */
namespace NewMuriHub
{
// SUMMARY: 
// Contains important Muri Hub data to evaluate the response and display the stimulus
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
    public float itiDurationSec = 1;
    public float stimDisplayTime = 2;
    public float trialTimoutTime = 10;

}
}
