/*
 * Three eye-tracking log behaviors, named for starting a new log only on a tag change, always, or
 * keeping the existing one; NewOnlyOnTagChange is 0 and is the default.
 */
using BGC.Audio;
using BGC.Audio.Music;
using BGC.Study;
using BGC.Study.Config;
using UnityEngine;
using UnityEngine.Events;

using BGC.IO;
using BGC.MonoBehaviours;
using BGC.LSL;

using Tobii.Research.Unity;
using BGC.Utility;
using BGC.Timing.Utility;
using UnityEngine.SceneManagement;

namespace Integrations.EyeTracker
{
  public enum EyeTrackingLogBehavior
  {
    NewOnlyOnTagChange,
    AlwaysNew,
    AlwaysKeep
  }
}
