using BGC.Parameters;

namespace Stimuli
{
    /// <summary>
    /// Internal testing features that can be switched on and off.
    /// </summary>
    [PropertyGroupTitle("Testing Features", "")]
    public interface ITestingFeatures : IPropertyGroup
    {
        /// <summary>
        /// Nested in the interface, so refer to it as ITestingFeatures.FeedbackTypeEnum. Nested
        /// types in interfaces need C# 8 or later.
        /// </summary>
        enum FeedbackTypeEnum
        {
            Check,
            Thumbs
        }
        
        bool GetDisplayParameters();
        bool GetDisplayFeedbackPositive();
        bool GetDisplayFeedbackNegative();
        bool GetHideIncomingTransition();
        FeedbackTypeEnum GetFeedbackType();
    }
}
