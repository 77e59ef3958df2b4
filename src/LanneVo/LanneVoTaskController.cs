/*
 * Routed controller that supplies a new LanneVoTasksProvider and a new RemedialTaskRunner on each
 * call.
 */
using UnityEngine;

using RSG;
using CoreTP;
using MuriHub;

using Core.Task;
using Core.Configs;
using JALVOTIA.Core;
using Core.SystemSettings;
using EF.Storage;


namespace LanneVo
{
    public class LanneVoTaskController: MuriRoutedController
    {
        protected override ITasksProvider CreateTasksProvider()
        {
            return new LanneVoTasksProvider();
        }

        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }
    }
}
