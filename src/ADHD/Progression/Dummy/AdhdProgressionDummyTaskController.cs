using System;
using TaskPattern;

namespace ADHD.Progression.Dummy
{
    /// <summary>
    /// The settings of the placeholder stage, which has none yet.
    /// </summary>
    public class AdhdProgressionDummyTaskConfig : ITaskConfig { }

    /// <summary>
    /// Holds the battery's place while the progression's menu is chosen from. No menu exists
    /// here, so there is nothing to wait for: the stage ends as soon as it begins.
    /// </summary>
    public class AdhdProgressionDummyTaskController : ITaskController
    {
        public void Begin(Action<ITaskController> done) => done?.Invoke(this);
    }
}
