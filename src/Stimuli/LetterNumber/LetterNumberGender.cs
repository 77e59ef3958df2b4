/*
 * Gender options Male, Female and None, valued 0 to 2, with no MAX member.
 */
namespace Stimuli.LetterNumber
{
    public enum LetterNumberGender
    {
        Male,
        Female,
        None
    }
}
