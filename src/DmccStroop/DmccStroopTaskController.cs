/*
 * Routed controller that gets its sessions from the Stroop tasks provider and runs them with a
 * RemedialTaskRunner.
 */
using UnityEngine;
using JALVOTIA;
using MuriHub;
using JALVOTIA.Core;

namespace DmccStroop
{
    public class DmccStroopTaskController : MuriRoutedController
    {

        protected override ITasksProvider CreateTasksProvider()
        {
            return new DmccStroopTasksProvider();
        }

        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }

    }

}
