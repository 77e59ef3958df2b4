/*
 * Scene references for the task controller: a container transform, the available stimulus sets and
 * the dataset source asset set.
 */
using CoreTP;
using NewMuri.Core;
using System.Collections.Generic;
using UnityEngine;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTaskControllerViewElements : CoreTaskControllerViewElements
    {
        public Transform container;
        public List<DmccCuedTaskSwitchingStimulusSet> stimulusSets;

        public NewMuri.DatasetSourceAssetSet datasetSourceAssetSet;
    }
}
