namespace BGC.Parameters
{
    /// <summary>
    /// The random numbers the randomizing property groups and the selectors draw.
    /// </summary>
    public static class Randomizer
    {
        private static readonly System.Random _random = new System.Random();

        /// <summary>
        /// An integer from min (inclusive) to max (exclusive).
        /// </summary>
        public static int Next(int min, int max) => _random.Next(min, max);

        /// <summary>
        /// A number from 0 (inclusive) to 1 (exclusive).
        /// </summary>
        public static double NextDouble() => _random.NextDouble();
    }
}
