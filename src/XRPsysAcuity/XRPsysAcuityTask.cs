/*
 * The acuity task: each trial a grating tilted left or right, at the size and contrast that the
 * stage's value sources give at the current difficulty, shown for the stimulus duration; the
 * answer names the tilt.
 */
using System.Collections;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ValueSource;
using LightJson;
using Stimuli;
using XRPsys;

namespace XRPsysAcuity
{
    public class XRPsysAcuityTaskConfig
    {
        public IAdaptiveDifficultyAlgorithm DifficultyAlgorithm;
        public IValueSource SizeValueSource;
        public IValueSource ContrastValueSource;
        public bool UseCorrectIncorrect;
    }

    public class XRPsysAcuityTaskControllerConfig : XRPsysTaskControllerConfig<XRPsysAcuityTaskConfig>
    {
    }

    public class XRPsysAcuityTaskControllerViewElements : XRPsysEyeTrackingTaskViewElements
    {
    }

    public class XRPsysAcuityTaskController : XRPsysTaskController<XRPsysAcuityTaskStageInfo, XRPsysAcuityTaskConfig>
    {
        protected override string TaskName => "XRPsysAcuity";

        protected override IAdaptiveDifficultyAlgorithm Algorithm => _taskConfig.DifficultyAlgorithm;

        protected override bool UseCorrectIncorrect => _taskConfig.UseCorrectIncorrect;

        protected override IEnumerator RunTrial(JsonObject row)
        {
            bool left = NextIsLeft(1, 1);
            double size = _taskConfig.SizeValueSource.GetValue();
            double contrast = _taskConfig.ContrastValueSource.GetValue();
            row.Add("Size", size).Add("Contrast", contrast);
            _view.stimulus.text = $"Grating tilted {Side(left)}, size {size:0.##}, contrast {contrast:0.##}";
            return AwaitAnswer(row, left, Seconds("StimulusDuration"));
        }
    }
}
