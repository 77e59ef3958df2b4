/*
 * Scene references for Back2: a container, the stimulus sets (builders use the first) and the
 * asset set the trial JSON is read from.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TaskPattern;
using JALVOTIA.Core;
using JALVOTIA;

namespace Back2
{
	public class Back2TaskControllerViewElements : CoreTaskControllerViewElements
	{
		public Transform container;
		public List<Back2StimulusSet> stimulusSets;
		public DatasetSourceAssetSet datasetSourceAssetSet;
	}
}
