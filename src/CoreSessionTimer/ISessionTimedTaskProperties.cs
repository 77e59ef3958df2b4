/*
 * Session timing property group: session use and key, repeat count and time limits, interrupt and
 * pause flags, and settable repeat and continue decisions.
 */
using BGC.Parameters;

namespace CoreSessionTimer
{
    public interface ISessionTimedTaskProperties : IPropertyGroup
    {
        bool UseSession { get; }
        string Key { get; }
        int MaxRepeatCount { get; }
        double MinTimeForRepeat { get; }
        bool InterruptTaskOnSessionEnd { get; }
        bool PauseTimerOutsideTask { get; }
        bool ShouldRepeat { get; set; }
        bool ShouldContinueSession { get; set; }
    }
}
