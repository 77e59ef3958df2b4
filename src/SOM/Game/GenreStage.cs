/*
 * The genre stage of the SOM scene: a band of a genre's instruments, each playing one track of
 * the genre's songs. Its instruments load for an activity, step forward to the response buttons
 * that stand for them and react to the volume of the tracks they are associated with. Nothing is
 * drawn here: the stage's text tells what it shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace SOM.Game
{
    /// <summary>
    /// An instrument of a genre's stage and the index of the track it plays in the genre's songs.
    /// </summary>
    [Serializable]
    public class StageInstrumentConfig
    {
        public string trackId;
        public string instrumentKey;
        public int trackIndex;
    }

    /// <summary>
    /// A genre's stage: its ground and its instruments.
    /// </summary>
    [Serializable]
    public class GenreStageConfig
    {
        public string genre;
        public Sprite groundImage;
        public List<StageInstrumentConfig> instruments = new List<StageInstrumentConfig>();

        /// <summary>
        /// The instrument that plays the track, or null.
        /// </summary>
        public StageInstrumentConfig GetInstrumentConfigForTrack(string trackId) => instruments.Find(i => i.trackId == trackId);
    }

    public class GenreStageConfigSet : ScriptableObject
    {
        public List<GenreStageConfig> configs = new List<GenreStageConfig>();

        public GenreStageConfig GetConfig(string genre) => configs.Find(c => c.genre == genre);
    }

    /// <summary>
    /// The instruments an activity needs, loaded before it begins.
    /// </summary>
    public class StageActivitySetupConfig
    {
        public List<string> allInstrumentKeysNeeded;
    }

    /// <summary>
    /// A track an instrument plays along with, and its volume now (in dB).
    /// </summary>
    public class InstrumentAssociationsInfo
    {
        public string instrumentKey;
        public string trackId;
        public Func<float> volumeGetter;
    }

    /// <summary>
    /// An instrument that steps forward to its response button.
    /// </summary>
    public class InstrumentStepForwardInfo
    {
        public string instrumentKey;
        public GameObject buttonGameObject;
        public List<InstrumentAssociationsInfo> associations;
    }

    public class GenreStageManager : MonoBehaviour
    {
        /// <summary>
        /// The volume (in dB) above which an instrument is heard playing.
        /// </summary>
        private const float Audible = -60f;

        public Text stageText;

        private GenreStageConfig _config;
        private List<string> _loaded = new List<string>();
        private List<InstrumentStepForwardInfo> _forward = new List<InstrumentStepForwardInfo>();
        private bool _begun;
        private bool _reactive = true;

        public void SetupActivity(StageActivitySetupConfig setupConfig)
        {
            _loaded = setupConfig.allInstrumentKeysNeeded.Distinct().ToList();
        }

        public void SetupStage(GenreStageConfig config, string genre, Func<int, int, float> volumeGetter)
        {
            _config = config;
        }

        public void BeginStageNamed(string genre, Action done)
        {
            _begun = true;
            done?.Invoke();
        }

        public void EndStageNamed(string genre, Action done)
        {
            _begun = false;
            _forward.Clear();
            done?.Invoke();
        }

        public void TeardownStageNamed(string genre)
        {
            _config = null;
            _forward.Clear();
            _loaded.Clear();
        }

        public void SetInstrumentsReactive(bool reactive)
        {
            _reactive = reactive;
        }

        /// <summary>
        /// The instruments step forward, each to its button, in place of those that stood there.
        /// </summary>
        public void StepForward(List<InstrumentStepForwardInfo> forwardInfo, Action done)
        {
            _forward = forwardInfo;
            done?.Invoke();
        }

        /// <summary>
        /// The stage shows its instruments, loaded or stepped forward; one that stepped forward
        /// plays while a track it is associated with is heard.
        /// </summary>
        private void Update()
        {
            stageText.text = !_begun || _config == null ? "" : $"{_config.genre} stage: " + string.Join(", ",
                _loaded.Union(_forward.Select(f => f.instrumentKey)).Select(key => key + (_reactive && _forward.Any(f =>
                    f.instrumentKey == key && f.associations.Any(a => a.volumeGetter() > Audible)) ? " (playing)" : "")));
        }
    }
}
