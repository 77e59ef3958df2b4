/*
 * Plugs the Sternberg task into the routed controller by supplying its tasks provider and a
 * remedial task runner. It also declares the scene elements the task needs: a container, the
 * stimulus sets and the dataset asset source.
 */
using System.Collections.Generic;
using UnityEngine;
using TaskPattern;
using JALVOTIA;
using JALVOTIA.Core;
using MuriHub;
using TP = TaskPattern;


namespace DmccSternberg
{
	public class DmccSternbergTaskController : MuriRoutedController
	{
		protected override ITasksProvider CreateTasksProvider()
		{
			return new DmccSternbergTasksProvider();
		}


		protected override ITaskRunner CreateTaskRunner()
		{
			return new RemedialTaskRunner();
		}
	}


	public class DmccSternbergTaskControllerViewElements : CoreTaskControllerViewElements
	{
		public Transform container;
		public List<DmccSternbergStimulusSet> stimulusSets;
		public DatasetSourceAssetSet datasetSourceAssetSet;
	}
}
