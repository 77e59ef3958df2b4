/*
 * Explicit values number the directions Up 0, Right 1, Down 2, Left 3, independent of declaration
 * order.
 */
namespace Stimuli
{
    public enum SwipeTargetDirection
    {
        Up = 0,
        Left = 3,
        Down = 2,
        Right = 1,
        MAX = 2
    }
}
