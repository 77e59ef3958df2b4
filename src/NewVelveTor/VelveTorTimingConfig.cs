/*
 * Timing type for Stroop-squared with no settings beyond its base class.
 */
using NewMuri;

namespace NewVelveTor
{
    public class VelveTorTimingConfig : BaseSquaredTimingConfig
    {
    }
}
