/*
 * The new 2-back's times in seconds, under the names its data source reads; it copies them onto
 * every trial.
 */
using TaskPattern;

namespace NewBack2
{
  public class Back2TimingConfig : ITaskTimingConfig
  {
    public float itiDuration = 1f;
    public float stimDisplayTime = 2f;
    public float responseTimeOutTime = 8f;
    public float noResponseRequiredTimeOutTime = 5f;
  }
}
