using BGC.Parameters;
using System.Collections.Generic;

namespace Algorithm.IndexSelector
{
    /// <summary>
    /// Enumerable, so indices are read with foreach after Initialize has set the capacity bound.
    /// </summary>
    public interface IIndexSelector : IPropertyGroup, IEnumerable<int>
    {
        /// <summary>
        /// Initializes this <see cref="IIndexSelector"/> with a capacity upper bound.
        /// </summary>
        /// <param name="numItems">The number of items that might be returned.</param>
        void Initialize(int numItems);
    }
}
