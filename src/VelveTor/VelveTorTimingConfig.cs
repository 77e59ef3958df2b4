/*
 * General timing config with one extra float, itiDuration.
 */
using TaskPattern;


namespace VelveTor
{
    public class VelveTorTimingConfig : GeneralTaskTimingConfig
    {
        public float itiDuration;
    }
}
