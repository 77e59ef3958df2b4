/*
 * Entry point for the Stroop-squared task. It supplies the provider that assembles the stage tasks
 * and a RemedialTaskRunner to run them.
 */
using NewMuriHub;

#nullable enable
namespace NewVelveTor
{
    /****** Controller ******/
    public class VelveTorTaskController : MuriRoutedController
    {
        protected override NewMuri.Core.ITasksProvider CreateTasksProvider()
        {
            return new NewVelveTor.VelveTorTasksProvider();
        }

        protected override NewMuri.Core.ITaskRunner CreateTaskRunner()
        {
            return new NewMuri.Core.RemedialTaskRunner();
        }
    }
}
