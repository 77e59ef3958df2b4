using TaskPattern;

namespace JALVOTIA.Core {
    /// <summary>
    /// The keyboard input configuration
    /// </summary>
    public class NewGeneralTaskResponseKeyboardInputConfig:
    ITaskResponseViewKeyboardInputConfig
    {
        /// Keyboard input object that will be used in the scene
        public NewGeneralTaskResponseKeyboardInput keyboardInputObject;

        // Whether key labels are enabled
        public bool keyLabelsEnabled;
    }
}
