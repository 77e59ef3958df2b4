/*
 * Scene references for the task: the first stimulus set feeds the assessment builder, and the
 * asset set supplies the trial JSON.
 */
using System.Collections.Generic;
using JALVOTIA;
using JALVOTIA.Core;
using UnityEngine;
namespace SelneZo {
    public class SelneZoTaskControllerViewElements : CoreTaskControllerViewElements {
        public Transform container;
        public List<SelneZoStimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;


    }
}
