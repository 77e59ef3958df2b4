/*
 * Declares the choices for a stage's popup screen: a no-op choice and three kinds that share a
 * display text and a button label and differ in the one value that picks when the popup shows.
 * Class-level attributes declare each field's key, label and default, and DisplayInputField binds
 * a property to one of those keys, so the two strings must match exactly.
 */
using BGC.Core;
using BGC.Parameters;
using BGC.Parameters.ClassInfo;

namespace Stimuli
{
    [PropertyChoiceTitle("None")]
    public class PopupScreenDefault : CommonPropertyGroup, PopupScreen.IPopupScreen { }

    [PropertyChoiceTitle("Trial Number")]
    [StringFieldDisplay("TrialNumber", "Trials", "1, 2, 3")]
    [StringFieldDisplay("DisplayText", "Display Text", "You are halfway done with the task!")]
    [StringFieldDisplay("ContinueButtonText", "Continue Button Label", "Continue")]
    public class PopupScreenTrialNumber : PopupScreen.PopupScreenBase {

        [DisplayInputField("TrialNumber")]
        public string TrialNumber { get; set; }

    }

    /// <summary>
    /// TrialCount is bounded to 0 through 1 and shown with the suffix "/ 1", so it is entered as a
    /// fraction; the default 0.50 reads as one half.
    /// </summary>
    [PropertyChoiceTitle("Trial Count")]
    [DoubleFieldDisplay("TrialCount", "Trial Count", 0.50, 0, 1, "/ 1")]
    [StringFieldDisplay("DisplayText", "Display Text", "You are halfway done with the task!")]
    [StringFieldDisplay("ContinueButtonText", "Continue Button Label", "Continue")]
    public class PopupScreenTrialCount : PopupScreen.PopupScreenBase
    {

        [DisplayInputField("TrialCount")]
        public double TrialCount { get; set; }
    }

    [PropertyChoiceTitle("Time")]
    [DoubleFieldDisplay("Time", "Display at Time", 300.50, 0, double.MaxValue, "s")]
    [StringFieldDisplay("DisplayText", "Display Text", "You are halfway done with the task!")]
    [StringFieldDisplay("ContinueButtonText", "Continue Button Label", "Continue")]
    public class PopupScreenTime : PopupScreen.PopupScreenBase
    {

        [DisplayInputField("Time")]
        public double Time { get; set; }

    }
}
