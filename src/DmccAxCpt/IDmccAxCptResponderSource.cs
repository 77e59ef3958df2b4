/*
 * Getters for a responder's results: first and overall response times, response start and probe
 * start as doubles, and the first and second responses as ints.
 */
namespace DmccAxCpt {
    /// <summary>
    /// Implemented by DmccAxCptResponder
    /// </summary>
    public interface IDmccAxCptResponderSource {
        double GetFirstResponseTime();
        double GetResponseTime();
        double GetResponseStartTime();
        double GetProbeResponseStartTime();
        int GetFirstResponse();
        int GetSecondResponse();
    }
}
