/*
 * The settings of a cancellation stage and its algorithm. Rows of animals pass one after another:
 * in a dog block the dogs are tapped, in a cat block the cats, in a mixed block both; each kind
 * has its practice (whose first row may be an untimed mock trial), remedial and assessment blocks.
 * The algorithm places each row's targets and keeps the assessment's totals, which the stage
 * publishes to the script context.
 */
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using CoreSessionTimer;
using EFMat;
using TaskPattern;
using UnityEngine;

namespace EFMatCancellation
{
    public class EFMatCancellationTaskConfig : ITaskConfig, ITaskTimingConfigSource
    {
        public enum TaskOnlyType
        {
            None,
            Practice,
            PracticeAndRemedial,
            Assessment
        }

        public enum TutorialType
        {
            Standard,
            None
        }

        public enum StimSetType
        {
            Animals
        }

        public TaskOnlyType taskOnlyType;
        public TutorialType tutorialType;
        public bool enableFeedbackAudio;
        public float masterVolume = 1f;
        public bool enableFirstPracticeTrial = true;
        public bool enableDogPractice = true;
        public bool enableDogRemedial = true;
        public bool enableDogAssessment = true;
        public bool enableCatPractice = true;
        public bool enableCatRemedial = true;
        public bool enableCatAssessment = true;
        public bool enableMixedPractice = true;
        public bool enableMixedRemedial = true;
        public bool enableMixedAssessment = true;
        public EFMatLoggingMeta loggingMeta;
        public StimSetType stimSetType;
        public bool EnableInstructions = true;
        public bool EnableCircularOutline = true;
        public bool EnableCircularOutlineForMockTrial = true;
        public bool ShowScore = true;
        public bool UsingRandomTargets;
        public bool UsingRandomDistribution;
        public EFMatCancellationStandardAlgorithm Algorithm = new EFMatCancellationStandardAlgorithm { TargetsPerRow = 2 };
        /// <summary>
        /// How many practice blocks each kind has, and how many assessment blocks a single kind
        /// (dogs or cats) and the mixed kind have.
        /// </summary>
        public int PracticeBlockAmount = 1;
        public int SingleBlockAmount = 1;
        public int MixedBlockAmount = 1;
        /// <summary>
        /// A practice with this many misses and wrong taps calls for the remedial block.
        /// </summary>
        public int practiceErrorsForRemedial = 2;
        public ITaskTimingConfig TimingConfig { get; set; } = new EFMatCancellationTimingConfig();
        /// <summary>
        /// With feedback, a practice row is marked right (every target and nothing else tapped) or
        /// wrong before the next.
        /// </summary>
        public bool showFeedback;
        /// <summary>
        /// The rows (sets of animals) of each block.
        /// </summary>
        public int NumberOfSetsPerBlock = 3;
        public ISessionTimedTaskProperties SessionTimedTaskProperties { get; set; }
        public bool ShowSessionDebugInfo { get; set; }
    }

    /// <summary>
    /// Seconds: how long a single and a mixed block may last at most (0: as long as its rows), each
    /// row shown (divided by the speed modifier) and the pause after each row.
    /// </summary>
    public class EFMatCancellationTimingConfig : GeneralTaskTimingConfig
    {
        public int singleBlockLength = 60;
        public int mixedBlockLength = 60;
        public float timePerRow = 5f;
        public float itiTime = 0.5f;
        public float speedModifier = 1f;
    }

    /// <summary>
    /// Places each row's targets, TargetsPerRow of them (or, with a random distribution, from one
    /// to twice as many less one), spread evenly along the row (or at random places), the other
    /// places holding other animals; and keeps the assessment blocks' hits, misses and wrong taps.
    /// </summary>
    [PropertyChoiceTitle("Standard", "EFMatCancellationStandardAlgorithm")]
    [IntFieldDisplay("TargetsPerRow", "Targets Per Row", 2, 1, int.MaxValue)]
    [StringFieldDisplay("HitsOutput", "Hits Output", "")]
    [StringFieldDisplay("MissesOutput", "Misses Output", "")]
    [StringFieldDisplay("FalseAlarmsOutput", "False Alarms Output", "")]
    public class EFMatCancellationStandardAlgorithm : CommonPropertyGroup
    {
        [DisplayInputField("TargetsPerRow")]
        public int TargetsPerRow { get; set; }

        [OutputField("HitsOutput")]
        public int HitsOutput { get; set; }
        [DisplayOutputFieldKey("HitsOutput")]
        public string HitsOutputKey { get; set; }

        [OutputField("MissesOutput")]
        public int MissesOutput { get; set; }
        [DisplayOutputFieldKey("MissesOutput")]
        public string MissesOutputKey { get; set; }

        [OutputField("FalseAlarmsOutput")]
        public int FalseAlarmsOutput { get; set; }
        [DisplayOutputFieldKey("FalseAlarmsOutput")]
        public string FalseAlarmsOutputKey { get; set; }

        private static readonly string[] Others = { "rabbit", "bird" };

        /// <summary>
        /// A row of the given length, as animal names, for a block whose targets are given.
        /// </summary>
        public List<string> Row(int length, string[] targets, bool randomTargets, bool randomDistribution)
        {
            int count = Mathf.Min(length, randomDistribution ? Random.Range(1, 2 * TargetsPerRow) : TargetsPerRow);
            List<int> places = randomTargets
                ? Enumerable.Range(0, length).OrderBy(_ => Random.value).Take(count).ToList()
                : Enumerable.Range(0, count).Select(i => i * length / count).ToList();
            string[] others = Others.Concat(new[] { "dog", "cat" }.Except(targets)).ToArray();
            return Enumerable.Range(0, length)
                .Select(i => places.Contains(i) ? targets[places.IndexOf(i) % targets.Length] : others[Random.Range(0, others.Length)])
                .ToList();
        }
    }
}
