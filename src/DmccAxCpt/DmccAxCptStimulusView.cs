using System;
using BGC.Utility;
using Cysharp.Threading.Tasks;
using JALVOTIA.Core;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DmccAxCpt
{
    public class DmccAxCptStimulusViewConfig : ITaskViewConfig
    {
        public DmccAxCptTaskConfig taskConfig;
        public DmccAxCptItemConfig itemConfig;
        public DmccAxCptTimingConfig timingConfig;
    }

    /// <summary>
    /// The cue and probe letters and the coloured border shown with the probe.
    /// </summary>
    public class DmccAxCptStimulusViewElements : CoreStimulusViewElements
    {
        public TMP_Text cue;
        public TMP_Text probe;
        public Image border;
    }

    /// <summary>
    /// Runs one trial's presentation: the cue, which opens the first response window, then the
    /// delay, the border, and the probe inside it, which opens the second. With fixed stimulus
    /// durations the cue and probe stay up for their full durations; otherwise each goes as soon
    /// as its response is in. A window that gets no response by its timeout, counted from the
    /// onset of its letter, is reported timed out. The presentation times are Epoch times.
    /// </summary>
    public class DmccAxCptStimulusView : GeneralTaskView
    {
        private DmccAxCptStimulusViewElements _elements => Elements as DmccAxCptStimulusViewElements;
        private DmccAxCptStimulusViewConfig _config => Config as DmccAxCptStimulusViewConfig;
        private bool _continued1;
        private bool _continued2;

        public double presentCue;
        public double presentProbe;
        public double presentBorder;

        /// <summary>
        /// Set by the task to the response view's handlers.
        /// </summary>
        public Action OnResponse1Ready;
        public Action OnResponse2Ready;
        public Action OnResponse1TimedOut;
        public Action OnResponse2TimedOut;
        public Action OnProbePresentDone;

        protected override bool DoPresent()
        {
            _elements.container.gameObject.SetActive(true);
            _continued1 = false;
            _continued2 = false;
            RunPresentation().Forget();
            return false;
        }

        protected override bool DoDismiss()
        {
            _elements.container.gameObject.SetActive(false);
            return false;
        }

        /// <summary>
        /// The response to the cue is in.
        /// </summary>
        public void OnContinue1()
        {
            _continued1 = true;
        }

        /// <summary>
        /// The response to the probe is in.
        /// </summary>
        public void OnContinue2()
        {
            _continued2 = true;
        }

        private async UniTaskVoid RunPresentation()
        {
            DmccAxCptTimingConfig timing = _config.itemConfig.timingConfig;
            bool fixedDuration = _config.timingConfig.fixedStimDuration;
            _elements.cue.text = _config.itemConfig.cue;
            _elements.probe.text = _config.itemConfig.probe;
            _elements.border.color = _config.itemConfig.borderColor;
            _elements.probe.gameObject.SetActive(false);
            _elements.border.gameObject.SetActive(false);

            presentCue = Epoch.Time;
            OnResponse1Ready?.Invoke();
            double start = Time.timeAsDouble;
            await UniTask.WhenAll(
                Show(_elements.cue.gameObject, timing.cueDuration, fixedDuration, () => _continued1, start),
                Window(() => _continued1, timing.response1Timeout, OnResponse1TimedOut, start));

            await UniTask.Delay(TimeSpan.FromSeconds(timing.delayDuration));
            _elements.border.gameObject.SetActive(true);
            presentBorder = Epoch.Time;
            await UniTask.Delay(TimeSpan.FromSeconds(timing.borderDuration));

            presentProbe = Epoch.Time;
            OnResponse2Ready?.Invoke();
            start = Time.timeAsDouble;
            await UniTask.WhenAll(
                ShowProbe(timing.probeDuration, fixedDuration, start),
                Window(() => _continued2, timing.response2Timeout, OnResponse2TimedOut, start));
        }

        private async UniTask ShowProbe(float duration, bool fixedDuration, double start)
        {
            await Show(_elements.probe.gameObject, duration, fixedDuration, () => _continued2, start);
            _elements.border.gameObject.SetActive(false);
            OnProbePresentDone?.Invoke();
        }

        /// <summary>
        /// Shows a letter for its duration, or until its response when durations are not fixed.
        /// </summary>
        private async UniTask Show(GameObject letter, float duration, bool fixedDuration, Func<bool> responded, double start)
        {
            letter.SetActive(true);
            await UniTask.WaitUntil(() => Time.timeAsDouble - start >= duration || !fixedDuration && responded());
            letter.SetActive(false);
        }

        /// <summary>
        /// Waits for a response until the timeout, and reports the timeout if none came.
        /// </summary>
        private async UniTask Window(Func<bool> responded, float timeout, Action timedOut, double start)
        {
            await UniTask.WaitUntil(() => responded() || Time.timeAsDouble - start >= timeout);
            if (!responded())
            {
                timedOut?.Invoke();
            }
        }
    }
}
