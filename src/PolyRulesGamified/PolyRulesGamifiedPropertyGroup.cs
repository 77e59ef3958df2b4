/*
 * Declares the PolyRules Gamified choice among gamified property groups, adding no properties.
 */
using BGC.Parameters;
using Stimuli;

namespace PolyRulesGamified {
    [PropertyChoiceTitle("PolyRules Gamified Properties", "PolyRulesGamifiedPropertyGroup")]
    public class PolyRulesGamifiedPropertyGroup : CommonPropertyGroup, IGamifiedPropertyGroup { }
}
