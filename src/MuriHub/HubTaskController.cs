/*
 * Supplies the hub's tasks provider and a RemedialTaskRunner to the core controller. It also
 * declares the scene references the provider reads: the stimulus sets, of which the first is used,
 * and the dataset asset set.
 */
using UnityEngine;
using CoreTP;
using TaskPattern;
using JALVOTIA.Core;
using System.Collections.Generic;

namespace MuriHub
{

  public class MuriHubTaskController : CoreTaskController
  {
    protected override ITasksProvider CreateTasksProvider()
    {
      return new MuriHubTasksProvider();
    }

    protected override ITaskRunner CreateTaskRunner()
    {
      return new RemedialTaskRunner();
    }

  }

  public class MuriHubTaskControllerViewElements : CoreTaskControllerViewElements
  {
    public Transform container;
    public List<MuriHubStimulusSet> stimulusSets;
    public JALVOTIA.DatasetSourceAssetSet datasetSourceAssetSet;
  }

}
