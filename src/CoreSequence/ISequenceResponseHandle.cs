/*
 * Answer channel for a sequence response. It takes a value, optionally with response and start
 * times and hardware timestamps that default to -1, or it records a timeout; an abort request can
 * also be attached.
 */
namespace CoreSequence
{
    public interface ISequenceResponseHandle<in T>
    {
        void Respond(T val);
        void RespondWithStartTime(T val, double startTime, double startTimeHardware = -1d);
        void RespondWithResponseTime(T val, double responseTime, double responseTimeHardware = -1d);
        void RespondWithResponseAndStartTime(T val, double responseTime, double responseTimeHardware,
            double startTime, double startTimeHardware);
        void RespondAsTimedOut();
        void RespondAsTimedOutWithStartTime(double startTime, double startTimeHardware = -1d);
        void SetAbortRequest(TaskPattern.AbortRequest abortRequest);
    }
}
