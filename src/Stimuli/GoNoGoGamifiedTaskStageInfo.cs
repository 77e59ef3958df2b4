/*
 * Extends the go/no-go stage with gamified settings and the assets a gamified run downloads: one
 * fixed environment bundle and one player prefab bundle, both static and shared by every stage of
 * this type. The player bundle is looked up by name through GetPlayerPrefabBundle. Two toggles
 * control the collectible-appear and click sounds, and the stage always requires vertical sync.
 */
using System;
using BGC.Parameters;
using BGC.Scripting;
using TaskCore;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Downloadable;

namespace Stimuli
{
    [PropertyChoiceTitle("GoNoGo Gamified Task", "GoNoGoGamifiedTask", Descriptor = "GoNoGo Gamified Task")]
    [PropertyChoiceInfo("GoNoGo Gamified Task")]
    [StringFieldDisplay("StageLabel", "Stage Label", DefaultValue = "GoNoGo Gamified Task")]
    [BoolDisplay("PlayCollectibleAppearSound", "Play Collectible Appear Sound", DefaultValue = true)]
    [BoolDisplay("PlayClickSound", "Play Click Sound", DefaultValue = true)]
    public class GoNoGoGamifiedTaskStageInfo : GoNoGoTaskStageInfo, IGamifiedTaskStageInfo, IEnvironmentBundle, IPlayerPrefabBundle
    {
        /// <summary>
        /// The editor offers only one option here, the go/no-go gamified property group.
        /// </summary>
        [PropertyGroupTitle(Title = "Gamified Task Properties")]
        [AppendSelection(Options = new object[] { typeof(GoNoGoGamified.GoNoGoGamifiedPropertyGroup) })]
        public IGamifiedPropertyGroup GamifiedProperties { get; set; }
        private static readonly DownloadableAssetBundle _defaultEnvironment = new DownloadableAssetBundle
        {
            BundleName = "gonogodefaultenvironment",
            DisplayName = "Environment"
        };

        private static readonly DownloadableAssetBundle _playerPrefabLearner = new DownloadableAssetBundle
        {
            BundleName = "playerprefablearner",
            DisplayName = "Player Prefab"
        };

        public DownloadableAssetBundle EnvironmentAssetBundle => _defaultEnvironment;
        public DownloadableAssetBundle PlayerPrefabLearnerAssetBundle => _playerPrefabLearner;

        /// <summary>
        /// Matching ignores case, so "Learner" and "LEARNER" both return the learner bundle. Any
        /// other name throws ArgumentException, and a null name throws when ToLowerInvariant is
        /// called on it.
        /// </summary>
        public DownloadableAssetBundle GetPlayerPrefabBundle(string playerName)
        {
            if (playerName.ToLowerInvariant() == "learner")
                return _playerPrefabLearner;
            else
                throw new ArgumentException("Player prefab " + playerName + " is not a known prefab.");
        }


        [DisplayInputField("PlayCollectibleAppearSound")]
        public bool PlayCollectibleAppearSound { get; set; }

        [DisplayInputField("PlayClickSound")]
        public bool PlayClickSound { get; set; }

        /// <summary>
        /// Returns true for this stage whatever the base stage would report.
        /// </summary>
        public override bool IsVSyncRequired()
        {
            return true;
        }
    }
}
