/*
 * Intro settings: wait for the user, or auto-continue after 3 by default, which ends the wait by
 * default.
 */
using UnityEngine;

namespace CoreTP {
   public class CoreTaskIntroConfig : ICoreTroActivityConfig {
      public bool WaitForUser { get; set; }
      public float AutoContinueDuration { get; set; } = 3;
      public bool AutoContinueCancelsWaitForUser { get; set; } = true;
   }
}
