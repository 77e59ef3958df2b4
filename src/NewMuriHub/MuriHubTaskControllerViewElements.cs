/*
 * Scene references for the controller: the builder uses only the first entry of stimulusSets, and
 * the data source parses the default text asset in datasetSourceAssetSet.
 */
using NewMuri.Core;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace NewMuriHub
{
public class MuriHubTaskControllerViewElements : CoreTaskControllerViewElements
{

    public Transform container;
    public List<MuriHubStimulusSet> stimulusSets;
    public NewMuri.DatasetSourceAssetSet datasetSourceAssetSet;
}
}
