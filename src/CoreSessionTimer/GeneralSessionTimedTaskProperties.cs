using BGC.Parameters;

namespace CoreSessionTimer
{
    /// <summary>
    /// A task that runs within a timed session: the session's key, how often and with how much
    /// session time left the task may repeat, and how the task and the timer meet. ShouldRepeat
    /// and ShouldContinueSession hold the decisions taken at run time; they are not saved.
    /// </summary>
    [PropertyChoiceTitle("Session Timed", "GeneralSessionTimedTaskProperties")]
    [StringFieldDisplay("Key", "Session Key", "default")]
    [IntFieldDisplay("MaxRepeatCount", "Max Repeat Count", 0, 0)]
    [DoubleFieldDisplay("MinTimeForRepeat", "Min Session Time Left For Repeat", 0.0, 0.0, double.MaxValue, "s")]
    [BoolDisplay("InterruptTaskOnSessionEnd", "Interrupt Task On Session End")]
    [BoolDisplay("PauseTimerOutsideTask", "Pause Timer Outside Task")]
    public class GeneralSessionTimedTaskProperties : CommonPropertyGroup, ISessionTimedTaskProperties
    {
        public bool UseSession => true;

        [DisplayInputField("Key")]
        public string Key { get; set; }

        [DisplayInputField("MaxRepeatCount")]
        public int MaxRepeatCount { get; set; }

        [DisplayInputField("MinTimeForRepeat")]
        public double MinTimeForRepeat { get; set; }

        [DisplayInputField("InterruptTaskOnSessionEnd")]
        public bool InterruptTaskOnSessionEnd { get; set; }

        [DisplayInputField("PauseTimerOutsideTask")]
        public bool PauseTimerOutsideTask { get; set; }

        public bool ShouldRepeat { get; set; }
        public bool ShouldContinueSession { get; set; }
    }
}
