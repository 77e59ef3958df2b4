/*
 * Task languages with explicit values; MAX, which is 2, equals the language count.
 */
namespace AVDAT
{
    public enum AVDATLanguage
    {
        English = 0,
        Spanish = 1,
        MAX = 2
    }

}
