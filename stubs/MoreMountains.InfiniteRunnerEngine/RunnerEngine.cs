// Stand-in for the Infinite Runner Engine asset's managers and character that the program's
// runner scripts call: the game manager (status, points, lives), the GUI manager, the character
// selector and a playable character that runs in place, jumps and dies on touching an obstacle
// or leaving the level's death bounds. Built with the runner, whose LevelManager they call.
using System.Linq;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;

namespace MoreMountains.InfiniteRunnerEngine
{
    public class GameManager : MMSingleton<GameManager>
    {
        public enum GameStatus { BeforeGameStart, GameInProgress, Paused, GoalReached, LifeLost, GameOver }

        /// <summary>The lives a game starts with.</summary>
        public int TotalLives = 1;

        private int _livesLost;
        private float _pointsPerSecond;
        private bool _autoIncrementScore;
        private GameStatus _statusBeforePause;

        public GameStatus Status { get; private set; }
        public float Points { get; private set; }
        public int CurrentLives => TotalLives - _livesLost;

        /// <summary>Each change of status goes to the console, with the lives and points.</summary>
        public void SetStatus(GameStatus status)
        {
            Status = status;
            Debug.Log($"Runner: {status}, {CurrentLives} lives, {Points:0} points");
        }

        public void SetPointsPerSecond(float pointsPerSecond) => _pointsPerSecond = pointsPerSecond;
        public void AutoIncrementScore(bool on) => _autoIncrementScore = on;
        public void SetPoints(float points) => Points = points;
        public void LoseLives(int lives) => _livesLost += lives;

        public void Pause()
        {
            if (Status != GameStatus.Paused)
            {
                _statusBeforePause = Status;
                SetStatus(GameStatus.Paused);
                Time.timeScale = 0f;
            }
        }

        public void UnPause()
        {
            Time.timeScale = 1f;
            if (Status == GameStatus.Paused)
            {
                SetStatus(_statusBeforePause);
            }
        }

        protected virtual void Update()
        {
            if (_autoIncrementScore && Status == GameStatus.GameInProgress)
            {
                Points += _pointsPerSecond * Time.deltaTime;
            }
        }
    }

    /// <summary>The level's texts and fader; null where the scene holds none.</summary>
    public class GUIManager : MonoBehaviour
    {
        private static GUIManager _instance;

        public static GUIManager Instance => _instance;

        public Text LevelText;
        public Text CountdownText;
        public GameObject Fader;

        protected virtual void Awake() => _instance = this;

        public void SetLevelName(string name) => LevelText.text = name;
        public void FaderOn(bool state, float duration) => Fader.SetActive(state);
        public void SetCountdownActive(bool state) => CountdownText.gameObject.SetActive(state);
        public void SetCountdownText(string text) => CountdownText.text = text;
    }

    /// <summary>The character picked on the character selector, if any.</summary>
    public class CharacterSelectorManager : MMSingleton<CharacterSelectorManager>
    {
        public PlayableCharacter StoredCharacter;
    }

    public class PlayableCharacter : MonoBehaviour
    {
        public float JumpSpeed = 12f;
        public float Gravity = 40f;
        public Vector3 Size = new Vector3(1f, 1f, 0f);

        private Vector3 _initialPosition;
        private float _verticalSpeed;
        private bool _dead;

        public void SetInitialPosition(Vector3 position) => _initialPosition = position;

        /// <summary>A jump, from the ground only.</summary>
        public void MainActionStart()
        {
            if (transform.position.y <= _initialPosition.y)
            {
                _verticalSpeed = JumpSpeed;
            }
        }

        public void MainActionEnd() { }
        public void MainActionOngoing() { }
        public void LeftStart(bool swipe) { }
        public void LeftEnd() { }
        public void LeftOngoing() { }
        public void RightStart(bool swipe) { }
        public void RightEnd() { }
        public void RightOngoing() { }
        public void UpStart(bool swipe) { }
        public void UpEnd() { }
        public void UpOngoing() { }
        public void DownStart(bool swipe) { }
        public void DownEnd() { }
        public void DownOngoing() { }

        public void Die()
        {
            _dead = true;
            Destroy(gameObject);
        }

        protected virtual void Update()
        {
            Vector3 position = transform.position;
            position.y += _verticalSpeed * Time.deltaTime;
            _verticalSpeed -= Gravity * Time.deltaTime;
            if (position.y <= _initialPosition.y)
            {
                position.y = _initialPosition.y;
                _verticalSpeed = 0f;
            }
            transform.position = position;

            var bounds = new Bounds(position, Size);
            if (!_dead && (LevelManager.Instance.CheckDeathCondition(bounds) ||
                           FindObjectsOfType<Collider2D>().Any(obstacle => obstacle.enabled && obstacle.bounds.Intersects(bounds))))
            {
                _dead = true;
                LevelManager.Instance.KillCharacter(this);
            }
        }
    }
}
