namespace GoNoGoGamified {
    /// <summary>
    /// Different ways to categorize performance
    /// </summary>
    public enum GoNoGoLevel {
        /// <summary>
        /// Normal is 0, so an unset value reads as Normal.
        /// </summary>
        Normal,
        Low,
        High
    }
}
