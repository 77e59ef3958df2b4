using System.Collections.Generic;
using MoreMountains.InfiniteRunnerEngine;
using UnityEngine;

namespace GamifiedRunnerTask
{
    /// <summary>
    /// The runner's time limit: counts the seconds left down while the game is in progress, and
    /// when they run out the run has reached its goal.
    /// </summary>
    public class RunnerTimer : MonoBehaviour
    {
        private float _secondsLeft;

        public void Init(float seconds) => _secondsLeft = seconds;

        protected virtual void Update()
        {
            if (_secondsLeft > 0f && GameManager.Instance.Status == GameManager.GameStatus.GameInProgress)
            {
                _secondsLeft -= Time.deltaTime;
                if (_secondsLeft <= 0f)
                {
                    GameManager.Instance.SetStatus(GameManager.GameStatus.GoalReached);
                }
            }
        }
    }

    /// <summary>
    /// Scores the runner's streaks: a streak is completed by its number of successes in a row,
    /// and a failure starts the streak again.
    /// </summary>
    public class ScoreCalculator : MonoBehaviour
    {
        private int _streaks;
        private int _trialsPerStreak = 1;
        private int _completedStreaks;
        private int _successesInRow;

        public void setNumBerOfStreaks(int streaks, int trialsPerStreak)
        {
            _streaks = streaks;
            _trialsPerStreak = trialsPerStreak;
        }

        /// <summary>
        /// Starts the count of completed streaks afresh, out of that many.
        /// </summary>
        public void Init(int streaks)
        {
            _streaks = streaks;
            _completedStreaks = 0;
            _successesInRow = 0;
        }

        public void AddScore(bool success)
        {
            _successesInRow = success ? _successesInRow + 1 : 0;
            if (_successesInRow >= _trialsPerStreak)
            {
                _completedStreaks++;
                _successesInRow = 0;
            }
        }

        /// <summary>
        /// How far the environment has changed: the share of the streaks completed, from 0 to 1.
        /// </summary>
        public float GetEnvironmentChangeParam() => _streaks <= 0 ? 0f : Mathf.Clamp01((float)_completedStreaks / _streaks);
    }

    /// <summary>
    /// The runner's ground; nothing in the program asks it for a mesh.
    /// </summary>
    public class GroundMeshGenerator : MonoBehaviour
    {
    }
}

namespace GamifiedRunnerTask.Events
{
    /// <summary>
    /// Sent when the level has spawned its playable characters.
    /// </summary>
    public struct BGCPlayerSpawnEvent
    {
        public List<PlayableCharacter> Characters;

        public BGCPlayerSpawnEvent(List<PlayableCharacter> characters) => Characters = characters;
    }
}
