/*
 * Scene references for the multi-feature test: the provider passes datasetSourceAssetSet to the
 * data source, and builders take stimulusSets[0].
 */
using System.Collections.Generic;
using NewMuri;
using NewMuri.Core;
using UnityEngine;

namespace NewSelneZo {
    public class SelneZoTaskControllerViewElements : CoreTaskControllerViewElements {
        public Transform container;
        public List<SelneZoStimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}
