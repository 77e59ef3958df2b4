namespace DmccSternberg {
    /// <summary>
    /// Implemented by DmccSternbergResponder
    /// </summary>
    public interface IDmccSternbergResponderSource {
        /// <summary>
        /// Same pair of timing getters as the other Dmcc responder sources.
        /// </summary>
        double GetResponseTime();
        double GetResponseStartTime();
    }
}
