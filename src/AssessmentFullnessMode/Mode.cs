/*
 * Assessment fullness, either Full or Basic; the trailing MAX equals their count, 2.
 */
namespace AssessmentFullnessMode
{
    public enum Mode
    {
        Full,
        Basic,
        MAX
    }
}
