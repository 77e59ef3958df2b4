using BGC.Parameters;

namespace PopupScreen
{
    /// <summary>
    /// A stage's choice of the screen that interrupts its task once, such as halfway through.
    /// </summary>
    public interface IPopupScreen : IPropertyGroup { }

    /// <summary>
    /// A popup screen that shows a text and a continue button; each choice declares their
    /// defaults and when it shows.
    /// </summary>
    public abstract class PopupScreenBase : CommonPropertyGroup, IPopupScreen
    {
        [DisplayInputField("DisplayText")]
        public string DisplayText { get; set; }

        [DisplayInputField("ContinueButtonText")]
        public string ContinueButtonText { get; set; }
    }
}
