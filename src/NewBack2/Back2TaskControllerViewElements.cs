/*
 * Scene references for Back2: the container transform, the available stimulus sets and the dataset
 * asset source.
 */
using System.Collections.Generic;
using NewMuri;
using NewMuri.Core;
using UnityEngine;

namespace NewBack2 {
public class Back2TaskControllerViewElements : CoreTaskControllerViewElements {
  public Transform container;
  public List<Back2StimulusSet> stimulusSets;
  public DatasetSourceAssetSet datasetSourceAssetSet;
}
}
