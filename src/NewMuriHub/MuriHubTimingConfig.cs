/*
 * Timing in seconds copied onto every trial; trialTimoutTime also sets the responder's timeout.
 */
using TaskPattern;
using UnityEngine;

namespace NewMuriHub
{
public class MuriHubTimingConfig : GeneralTaskTimingConfig
{
    public float itiDurationSec = 1;
    public float stimDisplayTime = 2;
    public float trialTimoutTime = 10;
    
}
}
