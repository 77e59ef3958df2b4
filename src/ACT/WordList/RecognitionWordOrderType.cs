namespace ACT.WordList
{
    /// <summary>
    /// Types of word recognition word orderings, as specified by the ACT.
    /// </summary>
    public enum RecognitionWordOrderType
    {
        /// <summary>
        /// Standard is 0 and is the default. Values follow declared order.
        /// </summary>
        Standard,
        RandomWithinGroups,
        RandomGroupOrder,
        RandomGroupOrderAndWithinGroups,
        RandomFull,

        /// <summary>
        /// This is a user-specified ordering.
        /// </summary>
        Custom,
        /// <summary>
        /// MAX equals the number of orderings, so keep it last.
        /// </summary>
        MAX
    }
}
