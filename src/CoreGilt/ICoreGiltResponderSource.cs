/*
 * CoreGilt responder source: starter-example flag, response and start times, and timeout duration.
 */
namespace CoreGilt
{
    public interface ICoreGiltResponderSource
    {
        bool IsAStarterExample();
        double GetResponseTime();
        double GetResponseStartTime();
        float GetTimeoutDuration();
    }
}
