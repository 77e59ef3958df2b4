/*
 * Tutorial task whose trial sequence never moves forward.
 */
using System;
using System.Dynamic;
using BGC.UI.Panel;
using EFMat;
using TaskPattern;
using UnityEngine;
using UnityEngine.Video;
using Varjo.XR;
using Deb = BGC.Debugging.Logger;
using Object = UnityEngine.Object;


namespace EFMatFluency
{
    public class EFMatFluencyTutorialTask : EFMatTutorialTask
    {

    protected override ITaskTrial NextTrial(ITaskTrial currentTrial, ITaskAlgorithmValue algorithmValue)
    {
        Debug.Log("[EFMatFluencyTutorialTask] NextTrial\n");

        // Returning the current trial instead of building a new one makes the same trial repeat
        // each time the next one is requested.
        return currentTrial;
    }

    }

}
