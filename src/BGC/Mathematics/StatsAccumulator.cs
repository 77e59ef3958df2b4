namespace BGC.Mathematics
{
    /// <summary>
    /// Keeps the running statistics of the values appended to it.
    /// </summary>
    public class StatsAccumulator
    {
        private double _sum;
        private long _count;

        public void Append(double value)
        {
            _sum += value;
            _count++;
        }

        /// <summary>
        /// The mean of the values appended; 0 while there are none.
        /// </summary>
        public double Mean => _count == 0 ? 0.0 : _sum / _count;
    }
}
