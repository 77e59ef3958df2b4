namespace ACT.WordList
{
    /// <summary>
    /// Types of word orderings, as specified by the ACT.
    /// </summary>
    public enum WordOrderType
    {
        /// <summary>
        /// Trial 1 Order.
        /// </summary>
        Trial1,

        /// <summary>
        /// Trial 2 Order.
        /// </summary>
        Trial2,

        /// <summary>
        /// Trial 3 Order.
        /// </summary>
        Trial3,

        /// <summary>
        /// Trial 4 Order (Random).
        /// </summary>
        Random,

        /// <summary>
        /// This is a user-specified ordering.
        /// </summary>
        Custom,

        /// <summary>
        /// MAX equals the number of orderings, Custom included, so new orderings go before it.
        /// </summary>
        MAX
    }
}
