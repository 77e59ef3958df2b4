namespace DmccStroop {
    /// <summary>
    /// Implemented by DmccStroopResponder
    /// </summary>  
    public interface IDmccStroopResponderSource {
        /// <summary>
        /// Timing values are doubles; this interface does not fix their units.
        /// </summary>
        double GetResponseTime();
        double GetResponseStartTime();
    }
}
