/*
 * Scene references the cue-probe builders read: the first stimulusSets entry, and the
 * datasetSourceAssetSet used to load the trial JSON.
 */
using System.Collections.Generic;
using UnityEngine;
using NewJalvotia.Core;
using NewJalvotia;

namespace NewDmccAxCpt
{
    public class DmccAxCptTaskControllerViewElements : CoreTaskControllerViewElements
    {
        public Transform container;

        public List<DmccAxCptStimulusSet> stimulusSets;

        public DatasetSourceAssetSet datasetSourceAssetSet;
        
    }
}
