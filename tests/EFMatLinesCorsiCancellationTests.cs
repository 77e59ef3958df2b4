using System;
using System.Linq;
using EFMatCorsi;
using LightJson;
using TaskPattern;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the number line, Corsi and cancellation examples of the start and reads their logs,
    /// and builds the Corsi tasks of each task-only type. The distractor and cancellation stages
    /// draw with the engine's random numbers, from the seed a new program starts from.
    /// </summary>
    [Collection("PlayerLoop")]
    public class EFMatLinesCorsiCancellationTests
    {
        private static string Run(string example)
        {
            return DmccAxCptTests.Run(DmccAxCptTests.Example(example + ".json"), DmccAxCptTests.Example(example + ".txt"));
        }

        private static JsonValue[] Trials(string session, string log)
        {
            return DmccAxCptTests.Data(session, log).Where(r => r["Event"].AsString == "Trial").ToArray();
        }

        /// <summary>
        /// The EFMat line's practice and assessment, then the standalone line's: right, wrong and
        /// timed out. An answer a tenth of the line off is right, eleven hundredths wrong.
        /// </summary>
        [Fact]
        public void NumberLinesScoreAnswersWithinATenthOfTheLine()
        {
            string session = Run("efmat-number-line");

            Assert.Equal("2:2/0/0 5:3/1/1 2:2/0/0 5:3/1/1", DmccAxCptTests.Summaries(session));
            JsonValue[] assessment = Trials(session, "NumberLine_2.json");
            Assert.Equal(new[] { 10.0, 11.0 }, assessment.Take(2).Select(t => Math.Round(t["PercentAbsoluteError"].AsNumber, 3)));
            Assert.Equal(new[] { true, false, false, true, true }, assessment.Select(t => t["IsCorrect"].AsBoolean));
            Assert.Equal("50 20 40 90 -1 60 50", string.Join(" ", Trials(session, "NumberLineEngine.json").Select(t => t["Selection"].AsNumber)));
        }

        /// <summary>
        /// The Corsi stage's failed practice and remedial round (its first answer given after a
        /// reset), the backward assessment ended by two failed sequences in a row, and the stage
        /// with distractors, one after each block lit, ended with its blocks.
        /// </summary>
        [Fact]
        public void CorsiStagesRunTheirSequencesAndDistractors()
        {
            string session = Run("efmat-corsi");

            Assert.Equal("2:1/1/0 2:1/0/1 4:2/1/1 4:2/1/1 10:8/1/1", DmccAxCptTests.Summaries(session));
            Assert.Equal("0 8", Trials(session, "EFMatCorsi_2.json")[0]["Response"].AsString);
            Assert.Equal("7 2", Trials(session, "EFMatCorsi_3.json")[0]["Response"].AsString);
        }

        /// <summary>
        /// The dog, cat and mixed blocks (the mixed one cut short by its length) add their hits,
        /// misses and wrong taps to the algorithm's outputs, which the next stage's summary finds in
        /// the script context.
        /// </summary>
        [Fact]
        public void CancellationBlocksPublishTheirTotals()
        {
            JsonValue[] summaries = DmccAxCptTests.Data(Run("efmat-cancellation"), "Battery.json").Select(e => e["Data"]).ToArray();

            Assert.Equal("Dog practice 2:4/0/1 Dog assessment 2:4/0/1 Cat assessment 2:2/2/0 Mixed assessment 1:1/1/0 Dog assessment 1:2/0/0",
                string.Join(" ", summaries.Select(d => $"{d["Block"].AsString} {d["Phase"].AsString} {d["Rows"].AsInteger}:{d["Hits"].AsInteger}/{d["Misses"].AsInteger}/{d["FalseAlarms"].AsInteger}")));
            JsonValue context = summaries.Last()["Parameters"];
            Assert.Equal(new[] { 7, 3, 1 }, new[] { "cancellationHits", "cancellationMisses", "cancellationFalseAlarms" }.Select(k => context[k].AsInteger));
        }

        /// <summary>
        /// Each task-only type builds its blocks alone, the practice without its intro; with none,
        /// the tutorial, the practice and the remedial round; the new tutorial comes first. The
        /// last block is the task-only task of an assessment, else the assessment task.
        /// </summary>
        [Theory]
        [InlineData(EFMatCorsiTaskConfig.TaskOnlyType.None, false, "EFMatTutorialTask:+intro EFMatCorsiTask:Practice+intro EFMatCorsiRemedialTask:Remedial")]
        [InlineData(EFMatCorsiTaskConfig.TaskOnlyType.Practice, true, "EFMatTutorialTask:+intro EFMatCorsiTask:Practice")]
        [InlineData(EFMatCorsiTaskConfig.TaskOnlyType.PracticeAndRemedial, false, "EFMatCorsiTask:Practice EFMatCorsiRemedialTask:Remedial")]
        [InlineData(EFMatCorsiTaskConfig.TaskOnlyType.Assessment, false, "EFMatCorsiTask:Assessment")]
        public void CorsiTasksBuildTheBlocksOfTheirType(EFMatCorsiTaskConfig.TaskOnlyType type, bool newTutorial, string blocks)
        {
            PlayerLoop.Reset();
            var elements = SceneObjects.Create<EFMatCorsiTaskControllerViewElements>();
            elements.stimulusSets.Add(ScriptableObject.CreateInstance<EFMatCorsiStimulusSet>());
            var tasks = new EFMatCorsiTasks { TaskConfig = new EFMatCorsiTaskConfig { taskOnlyType = type, enableNewTutorial = newTutorial }, ViewElements = elements };

            tasks.BuildTasks();

            Assert.Equal(blocks, string.Join(" ", tasks.Tasks.Cast<GeneralTask>().Select(t =>
                $"{t.GetType().Name}:{(t.ItemConfigurator as EFMatCorsiItemConfigurator)?.Dataset.key}{(t.TaskIntro != null ? "+intro" : "")}")));
            Assert.Same(tasks.Tasks.Last(), type == EFMatCorsiTaskConfig.TaskOnlyType.Assessment ? tasks.TaskOnlyTask : tasks.AssessmentTask);
        }
    }
}
