using EFMatCongruency;

namespace EFMatCountermanding
{
    /// <summary>
    /// The countermanding stage: the congruency task's target, non-target and mixed blocks.
    /// </summary>
    public class EFMatCountermandingController : EFMatCongruencyTaskController
    {
    }

    public class EFMatCountermandingTaskControllerViewElements : EFMatCongruencyTaskControllerViewElements
    {
    }
}
