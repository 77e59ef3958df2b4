/*
 * Scene references for the controller. Builders use only the first stimulus set, and the asset set
 * supplies the trial JSON text.
 */
using System.Collections.Generic;
using UnityEngine;
using JALVOTIA;
using JALVOTIA.Core;

namespace LanneVo
{
    public class LanneVoTaskControllerViewElements : CoreTaskControllerViewElements
    {
        public Transform container;
        public List<LanneVoStimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }

}
