/*
 * Top-level flanker controller. It supplies DalbeViaTasksProvider to build the part list and
 * RemedialTaskRunner to run it.
 */
using JALVOTIA.Core;
using TaskPattern;
using UnityEngine;

namespace DalbeVia
{
    public class DalbeViaTaskController: JalvotiaHub.JalvotiaRoutedController
    {
        protected override ITasksProvider CreateTasksProvider()
        {
            return new DalbeViaTasksProvider();
        }
        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }
    }
}
