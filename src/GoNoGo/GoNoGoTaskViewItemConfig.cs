/*
 * Carries the current trial and the property set that a correct target must match, and turns that
 * set into a short rule phrase for display.
 */
using PolyRules;
using UnityEngine;

namespace GoNoGo
{
    /// <summary>
    /// Holds updated config for polyrules view item for each task itemization
    /// </summary>
    public class GoNoGoTaskViewItemConfig
    {
        public GoNoGoTaskDatasetItem Trial;
        public PolyRulesPropertySet CorrectProperties;

        /// <summary>
        /// Builds the phrase from whichever properties are set. With none it is just "shape"; with
        /// only Shape S and Texture T it is "S with T". Size and color, when set, come first, each
        /// followed by a space.
        /// </summary>
        public string GetRuleText()
        {
            string size = CorrectProperties.SizeMultiplier.HasValue ? CorrectProperties.SizeMultiplier.ToString() + " " : "";
            string color = CorrectProperties.InnerColor.HasValue ? CorrectProperties.InnerColor.ToString() + " " : "";
            string shape = CorrectProperties.Shape.HasValue ? CorrectProperties.Shape.ToString() : "shape";
            string texture = CorrectProperties.Texture.HasValue ? $" with {CorrectProperties.Texture}" : "";
            return size + color + shape + texture;
        }
    }
}
