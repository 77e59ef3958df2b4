using System.Collections.Generic;

namespace BGC.DataStructures.Generic
{
    /// <summary>
    /// A bag of values drawn at random without replacement until Reset puts them all back.
    /// </summary>
    public class DepletableBag<T>
    {
        private static readonly System.Random _sharedRandomizer = new System.Random();

        private readonly System.Random _randomizer;
        private readonly List<T> _values = new List<T>();
        private readonly List<T> _left = new List<T>();

        /// <summary>
        /// Whether a draw from the emptied bag first puts every value back; without it, such a
        /// draw throws.
        /// </summary>
        public bool AutoRefill { get; set; }

        /// <summary>
        /// The values the bag holds, drawn or not.
        /// </summary>
        public int Count => _values.Count;

        /// <summary>
        /// A null randomizer draws from one shared by all bags.
        /// </summary>
        public DepletableBag(System.Random randomizer)
        {
            _randomizer = randomizer ?? _sharedRandomizer;
        }

        /// <summary>
        /// Adds a value to the bag, to be drawn from the next Reset on.
        /// </summary>
        public void Add(T value) => _values.Add(value);

        /// <summary>
        /// Puts every value back in.
        /// </summary>
        public void Reset()
        {
            _left.Clear();
            _left.AddRange(_values);
        }

        /// <summary>
        /// Draws one of the values left, each alike, and takes it out.
        /// </summary>
        public T PopNext()
        {
            if (_left.Count == 0 && AutoRefill)
            {
                Reset();
            }
            int index = _randomizer.Next(_left.Count);
            T value = _left[index];
            _left.RemoveAt(index);
            return value;
        }
    }
}
