/*
 * Pairs a public selector that reports the chosen sentence language with an internal check of
 * whether an implementer uses a given language.
 */
using BGC.Parameters;

namespace Stimuli.DichoticSentences
{
    public interface IDichoticLanguageSelection : IPropertyGroup
    {
        SentenceLanguage LanguageSelected();
    }

    internal interface IDichoticLanguageUser
    {
        bool GetUsesLanguage(SentenceLanguage language);
    }
}
