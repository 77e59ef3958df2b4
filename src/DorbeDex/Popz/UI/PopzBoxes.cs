using System;
using DorbeDex.Popz.Span.New;
using UnityEngine;
using UnityEngine.UI;

namespace DorbeDex.Popz.UI
{
    /// <summary>
    /// The popup that tells of a new level, up or down, and its number. With its OK button it
    /// waits for it, else it hides after its display time; the game is paused meanwhile when
    /// asked.
    /// </summary>
    public class LevelBox : MonoBehaviour
    {
        public enum DisplayMode
        {
            LevelUp,
            LevelDown
        }

        public Text text;
        public Button okButton;
        public float displayTime = 2f;

        private bool _pausedGame;

        private void Awake() => okButton.onClick.AddListener(Hide);

        public void Display(DisplayMode mode, int level, bool pauseGame, bool useOkButton)
        {
            text.text = $"{(mode == DisplayMode.LevelUp ? "Level up" : "Level down")}: {level}";
            okButton.gameObject.SetActive(useOkButton);
            gameObject.SetActive(true);
            _pausedGame = pauseGame;
            if (pauseGame)
            {
                GameModeManager.Pause();
            }
            if (!useOkButton)
            {
                Invoke(nameof(Hide), displayTime);
            }
        }

        private void Hide()
        {
            gameObject.SetActive(false);
            if (_pausedGame)
            {
                GameModeManager.Unpause();
            }
        }
    }

    /// <summary>
    /// The hints given before a game's side task and its distractors, each shown until its OK
    /// button is tapped.
    /// </summary>
    public class GreetingBox : MonoBehaviour
    {
        public Text text;
        public Button okButton;

        public event Action DistractorHintDismissed;
        public event Action ComplexHintDismissed;

        private Action _dismissed;

        private void Awake() => okButton.onClick.AddListener(() =>
        {
            gameObject.SetActive(false);
            _dismissed?.Invoke();
        });

        public void DisplayComplexHint(SpanManager.ComplexSpanTypesUsed typesUsed, bool tappingMode, bool afterError)
        {
            string hint = typesUsed == SpanManager.ComplexSpanTypesUsed.SlowOnly ? "Swipe the circle the way it moves." :
                typesUsed == SpanManager.ComplexSpanTypesUsed.FastOnly ? "Swipe the circle against the way it moves." :
                "Swipe a slow circle the way it moves, a fast one against it.";
            Show((afterError ? "Mind the circle! " : "") + hint, () => ComplexHintDismissed?.Invoke());
        }

        public void DisplayDistractorHint() =>
            Show("Some bubbles were not shown: tap only those that were, in order.", () => DistractorHintDismissed?.Invoke());

        private void Show(string hint, Action dismissed)
        {
            text.text = hint;
            _dismissed = dismissed;
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The hint shown over a distractor.
    /// </summary>
    public class HintBox : MonoBehaviour { }

    /// <summary>
    /// The indicator of the game's level (its patterns' length) and of the progress towards the
    /// next, drawn in a section a level. A new game's indicator begins at level 0.
    /// </summary>
    public class ProgressIndicator : MonoBehaviour
    {
        public static int CurrentLevel { get; private set; }
        public static int numSections;
        public static float progressAmount;

        public Text label;

        private void Awake()
        {
            CurrentLevel = numSections = 0;
            progressAmount = 0f;
        }

        private void Update() => label.text = $"Level {CurrentLevel} ({progressAmount:0%})";

        public static void SetLevelValue(int level)
        {
            CurrentLevel = level;
            numSections++;
        }

        public static void LevelUp(int level) => SetLevelValue(level);

        public static void LevelDown(int level) => CurrentLevel = level;
    }
}
