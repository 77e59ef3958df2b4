/*
 * Scene references for the flanker task: a container, the stimulus sets and the asset set that
 * holds the trial JSON.
 */
using System.Collections.Generic;
using JALVOTIA;
using JALVOTIA.Core;
using UnityEngine;

namespace DalbeVia
{

    /// The display options for the dalbevia task
    public class DalbeViaTaskControllerViewElements: CoreTaskControllerViewElements
    {
        public Transform container;
        /// <summary>
        /// The stage builders read only the first entry, so the list needs at least one.
        /// </summary>
        public List<DalbeViaStimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}
