namespace DmccCuedTaskSwitching {
    /// <summary>
    /// Implemented by DmccCuedTaskSwitchingResponder
    /// </summary>
    public interface IDmccCuedTaskSwitchingResponderSource {
        /// <summary>
        /// Same two timing getters as the Sternberg and Stroop responder sources.
        /// </summary>
        double GetResponseTime();
        double GetResponseStartTime();
    }
}
