/*
 * Board generation modes valued 0 to 2; MAX, valued 3, counts them.
 */
namespace Stimuli
{
    public enum BoardGenerationType
    {
        Random,
        Colocated,
        Separated,
        MAX
    }
}
