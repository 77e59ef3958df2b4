using UnityEngine;

namespace DorbeDex.Popz
{
    /// <summary>
    /// The difficulties a Popz game's levels are made for.
    /// </summary>
    public enum DifficultyClass
    {
        Easy,
        Medium,
        Hard
    }

    /// <summary>
    /// The base of a Popz game's manager: it is offered the screen's touches and mouse input,
    /// and reports whether it took them; it fills the model of the feedback shown after the
    /// game, and hears of the game's ends: a quit, the player at the level's end, or dead.
    /// </summary>
    public abstract class PopzGameManager : MonoBehaviour
    {
        public abstract bool HandleTouchInput(Touch touch);

        public abstract bool HandleMouseInput();

        protected abstract void FillFeedbackModel();

        public abstract void QuitGame();

        public abstract void NotifyPlayerEnteredEndLevel();

        public abstract void NotifyPlayerDied();
    }
}
