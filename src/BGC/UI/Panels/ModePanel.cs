namespace BGC.UI.Panels
{
    /// <summary>
    /// A panel of the scene that takes the screen while its mode runs, such as a battery stage.
    /// </summary>
    public abstract class ModePanel : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Called when the panel takes the screen.
        /// </summary>
        public abstract void FocusAcquired();

        /// <summary>
        /// Called when the panel gives up the screen.
        /// </summary>
        public abstract void FocusLost();
    }
}
