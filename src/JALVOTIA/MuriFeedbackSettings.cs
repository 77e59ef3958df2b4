/*
 * A stage's choice of the feedback after each trial: whether it is shown after a correct and
 * after an incorrect response, and whether as an emoji. The build copies this file into the
 * NewMuri namespace.
 */
using BGC.Parameters;

namespace JALVOTIA {
  [PropertyChoiceTitle("Feedback Settings", "MuriFeedbackSettings")]
  [BoolDisplay("ShowCorrectFeedback", "Show Correct Feedback", true)]
  [BoolDisplay("ShowIncorrectFeedback", "Show Incorrect Feedback", true)]
  [BoolDisplay("Emoji", "Emoji", true)]
  public class MuriFeedbackSettings : CommonPropertyGroup
  {
    [DisplayInputField("ShowCorrectFeedback")]
    public bool ShowCorrectFeedback { get; set; }

    [DisplayInputField("ShowIncorrectFeedback")]
    public bool ShowIncorrectFeedback { get; set; }

    [DisplayInputField("Emoji")]
    public bool Emoji { get; set; }

    public bool ShouldShowFeedback(bool isCorrect)
    {
      return isCorrect ? ShowCorrectFeedback : ShowIncorrectFeedback;
    }
  }
}
