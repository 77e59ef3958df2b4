/*
 * Sentence languages valued 0 and 1; MAX, valued 2, counts them.
 */
namespace Stimuli.DichoticSentences
{
    public enum SentenceLanguage
    {
        English,
        Spanish,
        MAX
    }
}
