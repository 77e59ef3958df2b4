/*
 * Controller that gets the AX-CPT task list from DmccAxCptTasksProvider and runs it with a
 * RemedialTaskRunner. Its view elements carry the stimulus sets and the asset set that holds the
 * trial JSON.
 */
using System.Collections.Generic;
using UnityEngine;
using TaskPattern;
using MuriHub;
using JALVOTIA;
using JALVOTIA.Core;
using BGC.MonoBehaviour.Utility;

namespace DmccAxCpt
{
    public class DmccAxCptTaskController : MuriRoutedController
    {
        protected override JALVOTIA.Core.ITasksProvider CreateTasksProvider()
        {
            return new DmccAxCptTasksProvider();
        }

        protected override JALVOTIA.Core.ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }
    }

    public class DmccAxCptTaskControllerViewElements : JALVOTIA.Core.CoreTaskControllerViewElements
    {
        public Transform container;
        /// <summary>
        /// The assessment builder uses only the first entry of this list.
        /// </summary>
        public List<DmccAxCptStimulusSet> stimulusSets;
        public DatasetSourceAssetSet datasetSourceAssetSet;
    }
}
