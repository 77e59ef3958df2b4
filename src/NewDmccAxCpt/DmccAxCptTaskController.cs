/*
 * Runs the cue-probe task through DmccAxCptTasksProvider for its task list and a
 * RemedialTaskRunner to run them.
 */
using NewJalvotia.Core;
using NewJalvotiaHub;

namespace NewDmccAxCpt
{
    public class DmccAxCptTaskController : JalvotiaRoutedController
    {

        protected override ITasksProvider CreateTasksProvider()
        {
            return new DmccAxCptTasksProvider();
        }

        protected override ITaskRunner CreateTaskRunner()
        {
            return new RemedialTaskRunner();
        }

    }
}
