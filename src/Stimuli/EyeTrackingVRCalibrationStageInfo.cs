/*
 * Declares a settings-free VR eye-tracker calibration stage whose only editable field is its
 * label.
 */
using BGC.Parameters;
using UnityEngine;


namespace Stimuli
{
    [PropertyChoiceTitle("Eye Tracking Calibration VR", "EyeTrackingCalibrationVR")]
    [StringFieldDisplay("StageLabel", "Stage Label", "Calibrate Eyetracking")]
    public class EyeTrackingVRCalibrationStageInfo : GeneralBatteryStageInfo
    {
        /// <summary>
        /// The type text is the fixed key string, and both the list entry and the name show
        /// StageLabel.
        /// </summary>
        public override string DisplayStageTypeText { get { return $"EyeTrackingCalibrationVR"; } }

        public override string DisplayText {
            get {
                return StageLabel;
            }
        }
        public override string DisplayName { get { return StageLabel; } }
    }
}
