/*
 * Scene references used by the Stroop-squared code: the assessment builder takes stimulusSets[0],
 * and the provider passes datasetSourceAssetSet to the data source.
 */
using System.Collections.Generic;
using UnityEngine;
using NewMuri.Core;

namespace NewVelveTor {
    public class VelveTorTaskControllerViewElements: CoreTaskControllerViewElements{

        public Transform container;

        /*
        Stimulus Set Options
        */
        public List<VelveTorStimulusSet> stimulusSets;
        public NewMuri.DatasetSourceAssetSet datasetSourceAssetSet;

    }
}
