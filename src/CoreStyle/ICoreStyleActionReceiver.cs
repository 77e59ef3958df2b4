/*
 * Receives style actions and performs the one named by a string.
 */
namespace CoreStyle
{
    public interface ICoreStyleActionReceiver
    {
        void DoAction(string actionName);
    }
}
