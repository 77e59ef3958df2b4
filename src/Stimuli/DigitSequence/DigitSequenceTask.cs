/*
 * Configures a digit-sequence task: feedback, interruptibility, intertrial interval, one of seven
 * binary-outcome algorithms, and digit language. It reports TaskType.DigitSequence. Explicit
 * members expose the same settings through IDigitSequenceTask, and the single Algorithm is
 * returned both as IAlgorithm and as IBinaryOutcomeAlgorithm.
 */
using System.Collections.Generic;
using BGC.Parameters;
using BGC.Parameters.Algorithms;
using BGC.Parameters.Algorithms.SimpleStaircase;
using BGC.Parameters.Algorithms.StagedStaircase;
using BGC.Parameters.Algorithms.FixedPresentation;
using BGC.Parameters.Algorithms.ConstantStimulus;
using BGC.Parameters.Algorithms.AdaptiveScan;
using BGC.Parameters.Algorithms.Progressive;
using BGC.Parameters.Algorithms.Scripted;
using BGC.Scripting;

namespace Stimuli.DigitSequence
{
    [PropertyChoiceTitle("Digit Sequence", "")]
    [BoolDisplay("DisplayFeedback", "Display Feedback", true)]
    [BoolDisplay("Interruptable", "Interruptible", false)]
    [EnumDropdownDisplay("DigitLanguage", "Language", 0, typeof(DigitSequenceTask), nameof(GetDigitLanguages))]
    public class DigitSequenceTask : StimulusPropertyGroup, ITaskConfiguration, IDigitSequenceTask
    {
        [DisplayInputField("DisplayFeedback")]
        public bool DisplayFeedback { get; set; }

        [DisplayInputField("Interruptable")]
        public bool Interruptible { get; set; }

        [AppendSelection(typeof(FixedIntertrialInterval), typeof(RovingIntertrialInterval))]
        public IIntertrialInterval IntertrialInterval { get; set; }
        
        [AppendSelection(typeof(SimpleStaircaseAlgorithm),
                         typeof(StagedStaircaseAlgorithm),
                         typeof(FixedPresentationAlgorithm),
                         typeof(ProgressiveAlgorithm),
                         typeof(ConstantStimulusAlgorithm),
                         typeof(AdaptiveScanAlgorithm),
                         typeof(ScriptedAlgorithm)
        )]
        public IBinaryOutcomeAlgorithm Algorithm { get; set; }

        [DisplayInputField("DigitLanguage")]
        public AVDAT.AVDATLanguage DigitLanguage { get; set; }

        /// <summary>
        /// Options for the DigitLanguage dropdown, which the attribute above finds by name: value 0
        /// is English and 1 is Spanish, with 0 as the default.
        /// </summary>
        public static List<ValueNamePair> GetDigitLanguages()
        {
            return new List<ValueNamePair>(){
                new ValueNamePair(0, "English"),
                new ValueNamePair(1, "Spanish")
            };
        }

        TaskType ITaskConfiguration.GetTaskType()
        {
            return TaskType.DigitSequence;
        }

        IAlgorithm ITaskConfiguration.GetAlgorithm()
        {
            return Algorithm;
        }

        bool IDigitSequenceTask.DisplayFeedback => DisplayFeedback;

        /// <summary>
        /// Calls GetDuration on every read rather than storing a value.
        /// </summary>
        double IDigitSequenceTask.InterTrialInterval => IntertrialInterval.GetDuration();

        bool IDigitSequenceTask.Interruptible => Interruptible;

        IBinaryOutcomeAlgorithm IDigitSequenceTask.GetAlgorithm()
        {
            return Algorithm;
        }
    }
}
