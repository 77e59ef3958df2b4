/*
 * Holds a trial evaluation result as one correctness flag, false by default.
 */
namespace SkinningTask
{
    public struct SkinningTaskTrialEvaluatorOutput
    {
        public bool IsCorrect;
    }
}
