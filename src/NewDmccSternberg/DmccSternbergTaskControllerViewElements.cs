using System.Collections.Generic;
using UnityEngine;
using NewMuri.Core;

namespace NewDmccSternberg
{
// Create an instance of this MonoBehavior and reference it in MuriTaskController
public class DmccSternbergTaskControllerViewElements : CoreTaskControllerViewElements
{
	public Transform container;
	public List<DmccSternbergStimulusSet> stimulusSets;
	/// <summary>
	/// Same asset set type the data source reads the trial JSON from.
	/// </summary>
	public NewMuri.DatasetSourceAssetSet datasetSourceAssetSet;
}

} // end  namespace
