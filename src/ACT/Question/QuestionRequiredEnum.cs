/*
 * Question answer requirement levels; the trailing MAX equals their count, 3.
 */
namespace ACT.Question
{
    public enum QuestionRequiredEnum
    {
        Required,
        OptionalWithPrompt,
        OptionalWithoutPrompt,
        MAX
    }
}
