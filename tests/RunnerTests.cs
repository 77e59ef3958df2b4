extern alias InfiniteRunner;
using System.IO;
using BGC.Parameters;
using InfiniteRunner::DirectionTask;
using InfiniteRunner::DirectionTask.Input;
using InfiniteRunner::DirectionTaskDataset.Input;
using InfiniteRunner::MoreMountains.InfiniteRunnerEngine;
using Launch;
using UnityEngine;
using Xunit;
using IRunnerStageInfo = InfiniteRunner::IRunnerStageInfo;
using IInterTrialsTimeMS = InfiniteRunner::IInterTrialsTimeMS;
using ITimeOutTimeMS = InfiniteRunner::ITimeOutTimeMS;
using GamifiedOptionStartRunner = InfiniteRunner::GamifiedRunnerTask.Configuration.GamifiedOptionStartRunner;
using RunnerGamifiedPropertyGroup = InfiniteRunner::GamifiedRunnerTask.Configuration.RunnerGamifiedPropertyGroup;

namespace Tests
{
    /// <summary>
    /// The runner, opened by the start as its LevelManager scene object.
    /// </summary>
    [Collection("PlayerLoop")]
    public class RunnerTests
    {
        private class Stage : IRunnerStageInfo
        {
            public bool EnableTutorial => false;
            public IInterTrialsTimeMS TrialIntervalMs => null;
            public IStimulusDirection StimulusDirection { get; set; }
            public InputMode InputMode { get; set; }
            public bool UseTimeOut => false;
            public ITimeOutTimeMS TimeOutTime => null;
        }

        private class Direction : CommonPropertyGroup, IStimulusDirection
        {
            public DirectionMode DirectionMode { get; set; }
            public StimulusDirection GetDirection() => StimulusDirection.Up;
        }

        private static void Step(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                PlayerLoop.Step();
            }
        }

        /// <summary>
        /// The example: the character jumps the first obstacle, runs into the second (at about
        /// 2.2 s, 20 points a second) and, on its only life, the game is over; the press that
        /// follows fades out through the scene's GUI manager and loads the level's scene again,
        /// which begins a new game with fresh lives and points, played as the first.
        /// </summary>
        [Fact]
        public void TheStartOpensTheRunnerWhichRunsUntilTheGameIsOverAndAPressBeginsANewGame()
        {
            PlayerLoop.Reset();
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string console = KeyboardTests.Console(() =>
                Assert.Equal(0, Launcher.Main(new[] { "--open", "LevelManager", "--input", DmccAxCptTests.Example("runner.txt"), "--out", folder })));

            string secondGame = console.Substring(console.IndexOf("Loading scene InfiniteRunner"));
            Assert.Matches(@"^Loading scene InfiniteRunner\r?\nRunner: BeforeGameStart, 1 lives, 0 points\r?\nRunner: GameInProgress, 1 lives, 0 points\r?\n", secondGame);
            Assert.Equal(GameManager.GameStatus.GameOver, GameManager.Instance.Status);
            Assert.Equal(0, GameManager.Instance.CurrentLives);
            Assert.InRange(GameManager.Instance.Points, 40f, 46f);
        }

        /// <summary>
        /// Tapping maps to the direction's axis and swiping to swipes; the start option's speed
        /// becomes the level's fixed speed.
        /// </summary>
        [Theory]
        [InlineData(InputMode.Tap, DirectionMode.UpDown, LevelManager.Controls.UpDown)]
        [InlineData(InputMode.Tap, DirectionMode.LeftRight, LevelManager.Controls.LeftRight)]
        [InlineData(InputMode.Swipe, DirectionMode.UpDown, LevelManager.Controls.Swipe)]
        public void SetupSceneMapsTheInputModeAndPinsTheSpeed(InputMode input, DirectionMode direction, LevelManager.Controls controls)
        {
            PlayerLoop.Reset();
            var level = SceneObjects.Create<LevelManager>();
            var properties = new RunnerGamifiedPropertyGroup();
            properties.GameOptionCollection.Add(new GamifiedOptionStartRunner { Speed = 15f });

            level.SetupScene(new Stage { InputMode = input, StimulusDirection = new Direction { DirectionMode = direction } }, properties);

            Assert.Equal(controls, level.ControlScheme);
            Assert.Equal((15f, 15f, 15f), (level.Speed, level.MaximumSpeed, level.InitialSpeed));
        }

        /// <summary>
        /// With every character dead a life is lost; the main action then starts the level again
        /// (the single-button scheme routes it there), and the next death, on the last life, ends
        /// the game.
        /// </summary>
        [Fact]
        public void AllCharactersDeadLosesALifeAndTheLastLifeEndsTheGame()
        {
            PlayerLoop.Reset();
            GameManager.Instance.TotalLives = 2;
            var level = (LevelManager)Scenes.Create(typeof(LevelManager));
            Step(1);
            level.KillCharacter(level.CurrentPlayableCharacters[0]);
            Step(2);
            Assert.Equal((GameManager.GameStatus.LifeLost, 1), (GameManager.Instance.Status, GameManager.Instance.CurrentLives));

            Input.Press(KeyCode.Space);
            Step(1);
            Assert.Equal(GameManager.GameStatus.GameInProgress, GameManager.Instance.Status);
            level.KillCharacter(Assert.Single(level.CurrentPlayableCharacters));
            Step(2);
            Assert.Equal((GameManager.GameStatus.GameOver, 0), (GameManager.Instance.Status, GameManager.Instance.CurrentLives));
        }
    }
}
