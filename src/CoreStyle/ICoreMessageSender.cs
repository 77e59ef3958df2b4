/*
 * Message sender with a settable message, parameters and task-target flag.
 */
namespace CoreStyle
{
    public interface ICoreMessageSender
    {
        string Message { get; set; }
        string MessageParams { get; set; }
        bool TargetTask { get; set; }

        void SendMessage();
    }
}
