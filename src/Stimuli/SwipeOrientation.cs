/*
 * UpDown or LeftRight orientation valued 0 and 1; MAX, valued 2, counts them.
 */
namespace Stimuli
{
    public enum SwipeOrientation
    {
        UpDown,
        LeftRight,
        MAX
    }
}
