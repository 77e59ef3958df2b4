using System;
using TaskPattern;

namespace SOM.Progression.Dummy
{
    public class SOMProgressionDummyTaskConfig : ITaskConfig
    {
    }

    /// <summary>
    /// Holds the battery's place while the SOM progression's menu picks the next activity. No
    /// menu runs here, so it is done as soon as it begins.
    /// </summary>
    public class SOMProgressionDummyTaskController : ITaskController
    {
        public void Begin(Action<ITaskController> done)
        {
            done?.Invoke(this);
        }
    }
}
