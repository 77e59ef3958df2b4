using System.Collections.Generic;

namespace BGC.Extensions
{
    public static class ListExtensions
    {
        /// <summary>
        /// Puts the list's items in a random order, each order alike (Fisher-Yates).
        /// </summary>
        public static void Shuffle<T>(this IList<T> list, System.Random randomizer)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = randomizer.Next(i + 1);
                (list[i], list[j]) = (list[j], list[i]);
            }
        }
    }
}
