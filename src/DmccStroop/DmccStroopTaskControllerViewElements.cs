/*
 * Scene references: a container, the stimulus sets (assessment builders use the first) and the
 * asset set that supplies the trial JSON.
 */
using System.Collections.Generic;
using UnityEngine;
using JALVOTIA;
using JALVOTIA.Core;

namespace DmccStroop
{
    public class DmccStroopTaskControllerViewElements: CoreTaskControllerViewElements
    {
        public Transform container;
        public List<DmccStroopStimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}
