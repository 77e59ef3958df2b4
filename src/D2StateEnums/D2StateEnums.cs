/*
 * StateBool has only None. StateTrigger lists None plus thirteen triggers named for explanation,
 * trial, remedial, practice and assessment steps.
 */
namespace D2StateEnums
{
  public enum StateBool
  {
    None
  }

  public enum StateTrigger
  {
    None,
    ExplanationDone,
    NextState,
    NextTrial,
    Remedial,
    NextLetterState,
    NextMonkeysOnlyState,
    NextMonkeyAssessmentState,
    NextLetterAssessmentState,
    NextMonkeyPracticeState,
    NextDogPracticeState,
    NextLetterPracticeState,
    NextMixedPracticeState,
    NextAssessmentState
  }
}
