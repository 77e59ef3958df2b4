/*
 * Back2 responder source: starter-example flag, response and start times, and timeout duration.
 */
namespace Back2
{
    public interface IBack2ResponderSource
    {
        bool IsAStarterExample();
        double GetResponseTime();
        double GetResponseStartTime();
        float GetTimeoutDuration();
    }
}
