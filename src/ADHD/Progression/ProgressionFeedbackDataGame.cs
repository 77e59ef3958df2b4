/*
 * Names the four games that progression feedback data can describe.
 */
namespace ADHD.Progression
{
    public enum ProgressionFeedbackDataGame
    {
        NBack,
        Span,
        PolyRules,
        GoNoGo
    }
}
