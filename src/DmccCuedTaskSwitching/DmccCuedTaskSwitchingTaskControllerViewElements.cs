using System.Collections.Generic;
using JALVOTIA;
using JALVOTIA.Core;
using UnityEngine;
using TaskPattern;

namespace DmccCuedTaskSwitching {
	/**
		Screen and canvas to be used as rect for re-parenting screen/canvas pair. Depending on the task,
		these can be in scene or prefab.
		
	*/
	public class DmccCuedTaskSwitchingTaskControllerViewElements: CoreTaskControllerViewElements
	{
		public Transform container;
		public List<DmccCuedTaskSwitchingStimulusSet> stimulusSets;
		/// <summary>
		/// Holds the trial JSON text. The data source reads it by dataset id and file name.
		/// </summary>
		public DatasetSourceAssetSet datasetSourceAssetSet;
	}
}
