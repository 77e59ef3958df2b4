/*
 * Fills two texts with a calibration report. Each public entry picks an IViewPodCalibration for a
 * single calibration, a compared pair or validation results. View then writes the title and one
 * line per FrequencySource. A null input still sets the title, but the errors text shows "n/a".
 */
using System;
using System.Linq;
using BGC.Audio.Audiometry;
using UnityEngine;
using UnityEngine.UI;

namespace Pod
{
    /// <summary>
    /// The settings menu's window that shows a calibration, two compared or a validation: the
    /// largest error at each frequency of each kind of stimulus.
    /// </summary>
    public class ViewPodCalibrationPanel : MonoBehaviour
    {
        [SerializeField] private Text titleText;
        [SerializeField] private Text errorsText;

        public void ViewSingleCalibration(CalibrationProfile profile) =>
            View($"Calibration of {profile?.Date}", profile == null ? null : new ViewPodSingleCalibration(profile));

        public void ViewCompareCalibration(CalibrationProfile profileA, CalibrationProfile profileB) =>
            View($"Calibration of {profileA?.Date} against {profileB?.Date}", profileA == null || profileB == null ? null : new ViewPodCompareCalibration(profileA, profileB));

        public void ViewValidation(ValidationResults results) =>
            View("Validation", results == null ? null : new ViewPodValidation(results));

        private void View(string title, IViewPodCalibration view)
        {
            titleText.text = title;
            // Broad band gets a single figure, asked for at frequency 0. Every other source lists
            // each of its frequencies with its largest error to at most two decimals, for example
            // "PureTone: 1000 Hz 0.5 dB, 2000 Hz 1.25 dB".
            errorsText.text = view == null ? "n/a" : string.Join("\n", Enum.GetValues(typeof(FrequencySource)).Cast<FrequencySource>().Select(source =>
                $"{source}: " + (source == FrequencySource.BroadBand ? $"{view.GetLargestError(source, 0):0.##} dB"
                    : string.Join(", ", view.GetFrequencies(source).Select(f => $"{f} Hz {view.GetLargestError(source, f):0.##} dB")))));
        }
    }
}
