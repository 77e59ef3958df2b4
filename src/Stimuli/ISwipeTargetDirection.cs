using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Normalizes the option for declaring the orientation of the swipe test.
    /// </summary>
    [PropertyGroupTitle("Target Swipe Direction", "")]
    public interface ISwipeTargetDirection : IPropertyGroup
    {
        /// <summary>
        /// Returns one of the SwipeTargetDirection values: Up, Right, Down or Left.
        /// </summary>
        SwipeTargetDirection GetTargetSwipeDirection();
    }
}
