/*
 * Entry controller for Simon-squared that pairs the stage-building tasks provider with a
 * RemedialTaskRunner, which runs the tasks it builds.
 */
using NewMuri.Core;
using NewMuriHub;

namespace NewLanneVo
{
    public class LanneVoTaskController : MuriRoutedController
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
