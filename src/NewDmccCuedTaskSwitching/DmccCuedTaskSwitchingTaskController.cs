/*
 * Routed controller that supplies this task's own tasks provider and a RemedialTaskRunner. Each
 * factory call returns a new instance, so no provider or runner is shared between calls.
 */
using NewMuriHub;
using NewMuri.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using CoreTP;
using TaskPattern;
using AccessMode = NewMuri.Options.NewMursSrtChirpsOptions.AccessMode;
using static BGC.Tools.JsonUtilities;
using NewMuri;
using LightJson.Extensions;

namespace NewDmccCuedTaskSwitching
{
    public class DmccCuedTaskSwitchingTaskController : MuriRoutedController
    {
        protected override ITasksProvider CreateTasksProvider()
        {
            return new DmccCuedTaskSwitchingTasksProvider();
        }
        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }
    }
}
