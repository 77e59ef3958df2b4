using TaskPattern;

namespace NewMuri.Core {
    /// <summary>
    /// The keyboard input configuration of the NewMuri tasks' response views: whether the keys
    /// answer, which keys, in button order, and whether the buttons show their key.
    /// </summary>
    public class GeneralTaskResponseKeyboardInputConfig:
    ITaskResponseViewKeyboardInputConfig
    {
        public bool keyboardInputsEnabled;

        /// KeyCode names separated by commas: LeftArrow, RightArrow
        public string keyListString;

        // Whether key labels are enabled
        public bool keyLabelsEnabled;
    }
}
