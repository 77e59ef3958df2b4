namespace UI.Keyboards
{
    /// <summary>
    /// Used to identify a key that does not accept cell inputs but does something else
    /// </summary>
    public class CommandKey : KeyboardKey
    {

    }
}
