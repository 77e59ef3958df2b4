/*
 * Configures a digit-sequence stimulus: digit count and inter-digit interval choices plus the
 * minimize-duplication flag, all read by DigitSequenceRenderer as it builds each sequence.
 */
using BGC.Parameters;

namespace Stimuli.DigitSequence
{
    [PropertyChoiceTitle("Digit Sequence", "")]
    [BoolDisplay("MinimizeDuplication", "Minimize Duplication", true)]
    public class DigitSequenceStimulus : StimulusBase
    {
        [AppendSelection(typeof(FixedDigitCount), typeof(RovingDigitCount), typeof(ControlledDigitCount))]
        public IDigitCount DigitCount { get; set; }

        [AppendSelection(typeof(FixedInterDigitInterval), typeof(RovingInterDigitInterval))]
        public IInterDigitInterval InterDigitInterval { get; set; }

        [DisplayInputField("MinimizeDuplication")]
        public bool MinimizeDuplication { get; set; }

        public override SoundBase ConstructSound()
        {
            return new DigitSequenceRenderer(this);
        }

        /// <summary>
        /// Needs only one language archive; true if English or Spanish digits are present.
        /// </summary>
        public override bool GetHasRequiredModules()
        {
            return 
                DigitSequenceLibrary.Instance.GetDigitsAvailable(AVDAT.AVDATLanguage.English) ||
                DigitSequenceLibrary.Instance.GetDigitsAvailable(AVDAT.AVDATLanguage.Spanish);
        }
    }
}
