using UnityEngine;

namespace DmccAxCpt
{
    /// <summary>
    /// The task's stimulus asset; the builders hand the first of the controller's sets to the item
    /// configurator. The cue and probe are letters and the border colours come with the trial
    /// JSON, so it holds nothing the task reads.
    /// </summary>
    public class DmccAxCptStimulusSet : ScriptableObject { }
}
