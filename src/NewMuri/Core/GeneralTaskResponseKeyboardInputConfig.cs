namespace NewMuri.Core
{
    /// <summary>
    /// The keyboard config of the NewMuri.Core tasks: JALVOTIA.Core's, the scene's keyboard input
    /// object and whether the buttons show their keys.
    /// </summary>
    public class GeneralTaskResponseKeyboardInputConfig : JALVOTIA.Core.NewGeneralTaskResponseKeyboardInputConfig { }
}
