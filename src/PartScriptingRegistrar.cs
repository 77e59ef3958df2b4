using System;
using BGC.Scripting.Parsing;
using Integrations.EyeTracker;
using UnityEngine;

public static class PartScriptingRegistrar {

    public static void RegisterPartClasses() {
        // Try registering each class individually and log any issues

        try {
            // The exception is logged rather than rethrown so a failed registration does not reach
            // the caller.
            ClassRegistrar.TryRegisterClass(typeof(EyeTracking), "EyeTracking");
        } catch (Exception ex) {
            Debug.LogException(ex);
        }
    }
}
