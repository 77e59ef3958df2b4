using BGC.Parameters;

namespace CoreSessionTimer
{
    /// <summary>
    /// A task outside any timed session: there is nothing to configure.
    /// </summary>
    [PropertyChoiceTitle("No Session", "NullSessionTimedTaskProperties")]
    public class NullSessionTimedTaskProperties : CommonPropertyGroup, ISessionTimedTaskProperties
    {
        public bool UseSession => false;
        public string Key => "";
        public int MaxRepeatCount => 0;
        public double MinTimeForRepeat => 0.0;
        public bool InterruptTaskOnSessionEnd => false;
        public bool PauseTimerOutsideTask => false;

        public bool ShouldRepeat { get; set; }
        public bool ShouldContinueSession { get; set; }
    }
}
