/*
 * The flanker stage on the congruency task: shape A or B in the centre between two flankers, the
 * same shape (congruent) or the other. Its tasks: a single task-only block, or the tutorial,
 * practice (practiceRoundsPerStim of each of the four stimuli) and remedial round the config
 * enables, then the assessment its sequence gives.
 */
using System.Collections.Generic;
using System.Linq;
using BGC.Parameters;
using EFMat;
using EFMatCongruency;

namespace EFMatFlanker
{
    public class EFMatFlankerTaskController : EFMatCongruencyTaskController
    {
        protected override IEFMatTasksBuilder CreateTasksBuilder()
        {
            return new EFMatFlankerTasks { TaskConfig = _config.taskConfg, ViewElements = _config.viewElements };
        }
    }

    public class EFMatFlankerTasks : EFMatCongruencyTasks
    {
        protected override void BuildBlocks()
        {
            EFMatFlankerTaskConfig c = TaskConfig as EFMatFlankerTaskConfig;
            List<EFMatCongruencyDatasetItem> practice = EFMatFlankerStandardSequence.Rounds(c.practiceRoundsPerStim);
            List<EFMatCongruencyDatasetItem> assessment = c.algorithm.Sequence();
            if (TaskOnly(practice, -1, assessment))
            {
                return;
            }
            Block("", c.enableTutorial, c.enablePractice, c.enableRemedial, practice, -1);
            Assessment("assessment", assessment);
        }
    }

    public class EFMatFlankerTaskConfig : EFMatCongruencyTaskConfig
    {
        public EFMatFlankerStandardSequence algorithm = new EFMatFlankerStandardSequence { AssessmentRoundsPerStim = 16 };
    }

    public class EFMatFlankerTimingConfig : EFMatCongruencyTimingConfig
    {
    }

    /// <summary>
    /// The assessment's trials: AssessmentRoundsPerStim of each stimulus (A or B, congruent or
    /// not), in random order.
    /// </summary>
    [PropertyChoiceTitle("Standard Sequence", "StandardSequence")]
    [IntFieldDisplay("AssessmentRoundsPerStim", "Assessment Rounds Per Stim", 16, 0, int.MaxValue)]
    public class EFMatFlankerStandardSequence : CommonPropertyGroup
    {
        [DisplayInputField("AssessmentRoundsPerStim")]
        public int AssessmentRoundsPerStim { get; set; }

        public List<EFMatCongruencyDatasetItem> Sequence()
        {
            return Rounds(AssessmentRoundsPerStim);
        }

        public static List<EFMatCongruencyDatasetItem> Rounds(int roundsPerStim)
        {
            return new[] { (true, true), (true, false), (false, true), (false, false) }
                .SelectMany(stim => Enumerable.Repeat(EFMatCongruencyDatasetItem.Flanked(stim.Item1, stim.Item2), roundsPerStim))
                .ToList();
        }
    }
}
