// Stand-in for the Varjo XR plugin's eye tracking. There is no headset here, so a gaze
// calibration can't be started.
using UnityEngine;

namespace Varjo.XR
{
    public static class VarjoEyeTracking
    {
        public enum GazeCalibrationMode
        {
            Legacy,
        }

        public enum HeadsetAlignmentGuidanceMode
        {
            WaitForUserInputToContinue,
        }

        public static bool RequestGazeCalibration(GazeCalibrationMode calibrationMode,
            HeadsetAlignmentGuidanceMode headsetAlignmentGuidanceMode)
        {
            Debug.LogWarning("Gaze calibration not started: no Varjo headset is connected");
            return false;
        }
    }
}
