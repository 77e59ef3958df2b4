/*
 * Power calculation modes, AveragePower valued 0 and MaximumPower valued 1.
 */
namespace Stimuli
{
    public enum PowerCalcuation
    {
        AveragePower,
        MaximumPower
    }
}
