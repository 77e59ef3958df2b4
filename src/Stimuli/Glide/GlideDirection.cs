/*
 * Glide directions Up and Down, valued 0 and 1; MAX, valued 2, counts them.
 */
namespace Stimuli.Glide
{
    public enum GlideDirection
    {
        Up,
        Down,
        MAX
    }
}
