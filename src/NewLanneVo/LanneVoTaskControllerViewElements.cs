/*
 * Scene references for Simon-squared: the stimulus sets, whose first entry every stage uses, and
 * the asset set passed to the data source.
 */
using System.Collections.Generic;
using CoreTP;
using NewMuri;
using NewMuri.Core;
using TaskPattern;
using UnityEngine;

namespace NewLanneVo
{
    public class LanneVoTaskControllerViewElements : CoreTaskControllerViewElements
    {
        public Transform container;
        public List<LanneVoStimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}
