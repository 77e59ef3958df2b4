/*
 * Routes a session through the colour-word tasks by supplying the provider that builds its blocks
 * and a RemedialTaskRunner to run them.
 */
using NewMuri.Core;
using NewMuriHub;

namespace NewDmccStroop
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
