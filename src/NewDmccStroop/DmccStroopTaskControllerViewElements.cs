/*
 * Holds the scene references that the colour-word builders read: the stimulus sets and the asset
 * set that supplies trial JSON text.
 */
using System.Collections.Generic;
using NewMuri.Core;
using UnityEngine;


namespace NewDmccStroop
{
    public class DmccStroopTaskControllerViewElements : CoreTaskControllerViewElements
    {
        public Transform container;
        public List<DmccStroopStimulusSet> stimulusSets;
        public NewMuri.DatasetSourceAssetSet datasetSourceAssetSet;

    }
}
