using System.Collections.Generic;
using BGC.Parameters;
using SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions;
using SimpleStimulusResponse.PART.StageInfoOptions.StimOptions;
using UnityEngine;

namespace CoreEVT
{
    /// <summary>
    /// The Core EVT task's own way of taking responses, with nothing to set.
    /// </summary>
    [PropertyChoiceTitle("Core EVT", "CoreEVTCustomResponseOptions")]
    public class CoreEVTCustomResponseOptions : CommonPropertyGroup, ISimpleStimulusResponseResponseOptions { }

    /// <summary>
    /// The Core EVT task's own way of presenting its stimulus, with nothing to set.
    /// </summary>
    [PropertyChoiceTitle("Core EVT", "CoreEVTCustomStimOptions")]
    public class CoreEVTCustomStimOptions : CommonPropertyGroup, ISimpleStimulusResponseStimulusOptions { }

    /// <summary>
    /// The asset that names the Core EVT datasets a stage may choose, each by its key.
    /// </summary>
    public class CoreEVTDatasetSourceCollectionAsset : ScriptableObject
    {
        public Dictionary<string, TextAsset> datasetSourceAssets = new Dictionary<string, TextAsset>();
    }
}
