using GoNoGo;

namespace GoNoGoGamified
{
    /// <summary>
    /// The gamified go/no-go's controller, which its game scene runs; no game scene ships with the
    /// program, so it runs the tasks as the go/no-go controller does.
    /// </summary>
    public class GoNoGoGamifiedTaskController : GoNoGoTaskController
    {
    }
}
