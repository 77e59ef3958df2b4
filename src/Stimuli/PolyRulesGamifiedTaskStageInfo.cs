/*
 * Declares the PolyRules gamified stage type for the property editor. It extends the PolyRules
 * stage info with a selectable gamified property group and a fixed environment asset bundle, and
 * requires VSync.
 */
using BGC.Parameters;
using Downloadable;
using PolyRules;
using PolyRulesGamified;
using TaskCore;

namespace Stimuli
{
    [PropertyChoiceTitle("PolyRules Gamified Task", "PolyRulesGamifiedTask", default(ChoiceRenderingModifier)),
     PropertyChoiceInfo("PolyRules Gamified Task"),
     StringFieldDisplay("StageLabel", "Stage Label", "PolyRules Gamified Task")]
    public class PolyRulesGamifiedTaskStageInfo : PolyRulesTaskStageInfo, IGamifiedTaskStageInfo, IEnvironmentBundle
    {
        /// <summary>
        /// One static bundle descriptor is shared by every instance, so all stages of this type
        /// report the same environment.
        /// </summary>
        private static readonly DownloadableAssetBundle _defaultEnvironment = new DownloadableAssetBundle()
        {
            BundleName = "polyrulesdefaultenvironment",
            DisplayName = "Environment",
        };

        [PropertyGroupTitle("GamifiedProperties", ""),
         AppendSelection(typeof(PolyRulesGamifiedPropertyGroup))]
        public IGamifiedPropertyGroup GamifiedProperties { get; set; }
        
        public DownloadableAssetBundle EnvironmentAssetBundle => _defaultEnvironment;
        public override bool IsVSyncRequired() => true;
    }
}
