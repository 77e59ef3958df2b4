/*
 * Picks which of two ear channels carries the modulated signal and gives the other ear silence or
 * the reference. The AudioChannel property keeps the pick according to GenerationFrequency: a
 * fresh random value on every read for Configuration, a per-thread value for Execution, and one
 * shared field for Block and Trial. InitiatePhase rerolls the pick at each Block phase and at
 * Execution or Trial phases that match the frequency. GetBehavior turns the pick into a two-entry
 * array indexed by channel.
 */
using System.Collections.Generic;
using System.Threading;
using BGC.Parameters;
using BGC.Audio;
using BGC.Audio.Filters;
using BGC.Audio.FM;

namespace Stimuli.FM
{
    [PropertyChoiceTitle("Randomized Lateralization", "")]
    [EnumDropdownDisplay("Contralateral", "Contralateral Presentation", 0, typeof(OneEarRandomizedModulation), nameof(GetModulationContraLatChoices))]
    [EnumDropdownDisplay("GenerationFrequency", "Generation Frequency", (int)GenerationPhase.Trial, typeof(GenFreq123), nameof(GenFreq123.GetGenerationChoices))]
    public class OneEarRandomizedModulation : RandomizingStimulusPropertyGroup, IModulationPresentation
    {
        [DisplayInputField("GenerationFrequency")]
        public GenerationPhase GenerationFrequency { get; set; }

        [DisplayInputField("Contralateral")]
        public FMOtherEar OtherEar { get; set; }

        /// <summary>
        /// Each thread starts from AudioChannel.random until InitiatePhase sets a value on that
        /// thread.
        /// </summary>
        private ThreadLocal<AudioChannel> _threadLocalAudioChannel = new ThreadLocal<AudioChannel>(() => AudioChannel.random);
        private AudioChannel _audioChannel;
        /// <summary>
        /// Writes under Configuration are dropped because every read draws anew. Unknown
        /// frequencies log an error and use the shared field.
        /// </summary>
        private AudioChannel AudioChannel
        {
            get
            {
                switch (GenerationFrequency)
                {
                    case GenerationPhase.Configuration:
                        return GetRandomValue();
                    case GenerationPhase.Execution:
                        // No need to cache the value since it is not checked in different phases of an execution.
                        return _threadLocalAudioChannel.Value;
                    case GenerationPhase.Block:
                    case GenerationPhase.Trial:
                        return _audioChannel;
                    default:
                        UnityEngine.Debug.LogError($"Unexpected GenerationPhase: {GenerationFrequency}");
                        return _audioChannel;
                }
            }
            set
            {
                switch (GenerationFrequency)
                {
                    case GenerationPhase.Execution:
                        _threadLocalAudioChannel.Value = value;
                        break;
                    case GenerationPhase.Block:
                    case GenerationPhase.Trial:
                        _audioChannel = value;
                        break;
                    case GenerationPhase.Configuration:
                        break;
                    default:
                        UnityEngine.Debug.LogError($"Unexpected GenerationPhase: {GenerationFrequency}");
                        _audioChannel = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Next(0, 2) excludes its upper bound, so the result is 0 or 1, the two indices
        /// GetBehavior uses.
        /// </summary>
        private AudioChannel GetRandomValue()
        {
            return (AudioChannel)Randomizer.Next(0, 2);
        }

        public override void InitiatePhase(GenerationPhase phase)
        {
            switch (phase)
            {
                // Block rerolls whatever the frequency is, so with frequency Trial the pick
                // changes at each block start and again at each trial.
                case GenerationPhase.Block:
                    AudioChannel = GetRandomValue();
                    break;
                case GenerationPhase.Execution:
                case GenerationPhase.Trial:
                    // Execution and Trial phases reroll only when they equal the frequency; with
                    // frequency Block, Trial phases leave the pick alone.
                    if (phase == GenerationFrequency)
                    {
                        AudioChannel = GetRandomValue();
                    }
                    break;
                case GenerationPhase.Configuration:
                    break;
                default:
                    UnityEngine.Debug.LogError($"Unexpected GenerationPhase: {phase}");
                    break;
            }
        }

        /// <summary>
        /// The two options of the Contralateral dropdown, keyed by FMOtherEar values cast to int;
        /// the attribute's default is 0.
        /// </summary>
        public static List<ValueNamePair> GetModulationContraLatChoices()
        {
            return new List<ValueNamePair>(){
                new ValueNamePair((int)FMOtherEar.Reference, FMOtherEar.Reference.ToDisplayName()),
                new ValueNamePair((int)FMOtherEar.Silence, FMOtherEar.Silence.ToDisplayName())
            };
        }

        /// <summary>
        /// Example: channel 1 makes index 1 Modulated and index 0 Silence, or Reference when OtherEar
        /// is Reference.
        /// </summary>
        FMBehavior[] IModulationPresentation.GetBehavior()
        {
            var behavior = new FMBehavior[2];
            int randomIndex = (int)AudioChannel;
            // Because the index is 0 or 1, 1 minus it names the other ear.
            int otherIndex = 1 - randomIndex;
            behavior[randomIndex] = FMBehavior.Modulated;
            behavior[otherIndex] = OtherEar == FMOtherEar.Silence ? FMBehavior.Silence : FMBehavior.Reference;
            return behavior;
        }
    }
}
