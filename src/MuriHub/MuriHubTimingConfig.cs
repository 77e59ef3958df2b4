/*
 * Durations in seconds that the data source copies onto every trial. The responder and the views
 * also read trialTimoutTime from this config.
 */
using UnityEngine;
using TaskPattern;

namespace MuriHub
{
  public class MuriHubTimingConfig : GeneralTaskTimingConfig
  {
    public float itiDurationSec = 1f;
    public float stimDisplayTime = 2f;
    public float trialTimoutTime = 10f;
  }
}
