/*
 * A fluency trial type that adds nothing to the general trial.
 */
using TaskPattern;

namespace EFMatFluency
{
    public class EFMatFluencyTaskTrial : GeneralTaskTrial
    {
    }
}
