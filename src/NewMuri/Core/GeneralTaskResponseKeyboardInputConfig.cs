namespace NewMuri.Core
{
    /// <summary>
    /// The keyboard config of the NewMuri.Core tasks: JALVOTIA.Core's (the scene's keyboard input
    /// object, whether the buttons show their keys), whether the keys answer, and which keys, in
    /// button order.
    /// </summary>
    public class GeneralTaskResponseKeyboardInputConfig : JALVOTIA.Core.NewGeneralTaskResponseKeyboardInputConfig
    {
        public bool keyboardInputsEnabled;

        /// KeyCode names separated by commas: LeftArrow, RightArrow
        public string keyListString;
    }
}
