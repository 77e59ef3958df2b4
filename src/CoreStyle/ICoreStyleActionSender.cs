/*
 * Style action sender with a settable action name and a send call.
 */
namespace CoreStyle
{
    public interface ICoreStyleActionSender
    {
        string ActionName { get; set; }

        void SendAction();
    }
}
