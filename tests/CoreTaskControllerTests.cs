/*
 * Drives a MuriRoutedController whose provider turns each configured (task, screen) pair into a
 * task through CoreTaskBuilder. The test then taps through the tutorial screens on the shared
 * player loop, recording each screen's name. The runner is a RemedialTaskRunner, so a failed flag
 * on a Practice decides whether the following Remedial task runs. The Begin callback sets _done,
 * which ends the tapping loop and is checked after the last screen.
 */
using System.Collections.Generic;
using System.Linq;
using CoreTP;
using JALVOTIA;
using JALVOTIA.Core;
using MuriHub;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A routed controller whose provider builds tutorial-phase tasks, each with one tutorial
    /// screen, through the Core layer's builder; the screens that come up, in order, tell which
    /// tasks ran.
    /// </summary>
    [Collection("PlayerLoop")]
    public class CoreTaskControllerTests
    {
        /// <summary>
        /// Output reported after a practice; its failed flag is copied from the Practice task that
        /// built it.
        /// </summary>
        private class PracticeOutput : ITaskOutput, ITaskPracticeOutput
        {
            public bool failed;
            public bool FailedPractice() => failed;
        }

        private class Practice : MuriTutorialTask, IPracticeTask
        {
            public bool failed;
            /// <summary>
            /// Each call returns a new output carrying the flag's current value.
            /// </summary>
            public override ITaskOutput TaskOutput() => new PracticeOutput { failed = failed };
        }

        private class Remedial : MuriTutorialTask, IRemedialTask { }

        private class Builder : CoreTaskBuilder
        {
            public GeneralTask task;
            public string screen;

            /// <summary>
            /// Starts from the base builder's setup and only replaces its algorithm with the
            /// infinite sequence one.
            /// </summary>
            protected override CoreGeneralTaskBuilder BaseBuilder()
            {
                CoreGeneralTaskBuilder builder = base.BaseBuilder();
                builder.SetAlgorithm(UseInfiniteSequenceAlgorithm());
                return builder;
            }

            protected override GeneralTask UseTask() => task;
            protected override ICoreTaskTros UseCoreTaskTros() => new MuriTutorialTros();
            /// <summary>
            /// One tutorial key per task; it is the screen name that ContinueThroughScreens reads
            /// back from the button's parent.
            /// </summary>
            protected override ICoreTaskTrosConfig UseCoreTaskTrosConfig() => new MuriTutorialsTrosConfig { tutorialKeys = new[] { screen } };
        }

        private class Config : CoreTaskConfig
        {
            public (GeneralTask task, string screen)[] phases;
        }

        private class Provider : CoreTasksProvider
        {
            public override void BuildTasks()
            {
                // One task per phase, in the order given, so the Tasks list order matches the
                // screen order the tests expect.
                foreach (var (task, screen) in ((Config)TaskConfig).phases)
                {
                    Tasks.Add(new Builder { task = task, screen = screen, TaskConfig = (Config)TaskConfig, ViewElements = ViewElements }.BuildTask());
                }
            }
        }

        private class Controller : MuriRoutedController
        {
            protected override ITasksProvider CreateTasksProvider() => new Provider();
            protected override ITaskRunner CreateTaskRunner() => new RemedialTaskRunner();
        }

        private bool _done;

        /// <summary>
        /// Resets the shared static player loop so each test starts from a fresh loop.
        /// </summary>
        public CoreTaskControllerTests()
        {
            PlayerLoop.Reset();
        }

        private void Begin(params (GeneralTask, string)[] phases)
        {
            ((ICoreTaskController)new Controller().Configure(new CoreTaskControllerConfig
            {
                TaskConfig = new Config { phases = phases },
                ViewElements = SceneObjects.Create<CoreTaskControllerViewElements>()
            })).Begin(_ => _done = true);
        }

        /// <summary>Taps Continue on each screen as it comes up, until the controller is done.</summary>
        private List<string> ContinueThroughScreens()
        {
            var screens = new List<string>();
            // RunUntil waits up to 5 s of loop time for the end callback or a button. The loop
            // stops on a timeout or once _done is set, so a stalled controller gives a short list
            // instead of hanging.
            while (PlayerLoop.RunUntil(() => _done || Object.FindObjectOfType<Button>() != null, 5f) && !_done)
            {
                Button button = Object.FindObjectOfType<Button>();
                screens.Add(button.transform.parent.name);
                button.OnPointerClick(null);
                PlayerLoop.Step();
            }
            return screens;
        }

        [Fact]
        public void RunsTheProvidersTasksInOrderAndCallsBackWhenTheLastHasEnded()
        {
            Begin((new MuriTutorialTask(), "first"), (new MuriTutorialTask(), "second"));

            // A second of loop time with no tap: the controller must still be waiting on the first
            // screen.
            PlayerLoop.RunFor(1f);
            Assert.False(_done);
            Assert.Equal(new[] { "first", "second" }, ContinueThroughScreens());
            Assert.True(_done);
        }

        [Theory]
        [InlineData(true, new[] { "practice", "remedial", "task" })]
        [InlineData(false, new[] { "practice", "task" })]
        public void ARemedialTaskRunsOnlyAfterAFailedPractice(bool failed, string[] screens)
        {
            Begin((new Practice { failed = failed }, "practice"), (new Remedial(), "remedial"), (new MuriTutorialTask(), "task"));

            Assert.Equal(screens, ContinueThroughScreens());
            Assert.True(_done);
        }
    }
}
