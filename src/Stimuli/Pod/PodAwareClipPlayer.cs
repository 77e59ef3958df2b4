using System;
using System.Threading.Tasks;
using BGC.Audio;
using UnityEngine;

namespace Stimuli.Pod
{
    /// <summary>
    /// Plays streams, through the Pod's attenuators where they are given, and the Pod's own
    /// oscillator.
    /// </summary>
    public class PodAwareClipPlayer : BGCClipPlayer
    {
        /// <summary>
        /// Called when a stream or an oscillator tone has played to its end.
        /// </summary>
        public Action playbackEndedNotifier;

        /// <summary>
        /// Whether the Pod's latency is left out of the times this player reports; it reports
        /// none here.
        /// </summary>
        public bool IgnorePodLatency { get; set; }

        public Task PlayStreamAsync(IBGCStream stream, bool disposeAtEnd)
        {
            SetStream(stream, disposeAtEnd);
            Play();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sets the Pod's attenuators (dB) and unmutes both ears, then plays the stream.
        /// </summary>
        public async Task PlayStreamWithAttenuationAsync(IBGCStream stream, double leftAttenuation, double rightAttenuation, bool disposeAtEnd)
        {
            await SetPodAsync(double.NaN, leftAttenuation, rightAttenuation);
            await PlayStreamAsync(stream, disposeAtEnd);
        }

        /// <summary>
        /// Plays the Pod's oscillator as presented for its duration, the ears with no attenuation
        /// muted. With no Pod there is no oscillator to play.
        /// </summary>
        public async Task PlayOscillatorStimulusAsync(OscillatorPresentation presentation)
        {
            if (!PodManager.Initialized)
            {
                Debug.LogError("The oscillator plays on the Pod, and no Pod is connected.");
                return;
            }
            await SetPodAsync(presentation.Frequency, presentation.LeftAttenuation, presentation.RightAttenuation);
            Invoke(nameof(EndOscillator), presentation.DurationMS / 1000f);
        }

        /// <summary>
        /// Stops the stream and mutes the Pod.
        /// </summary>
        public new void Stop() => _ = StopAsync();

        public async Task StopAsync()
        {
            base.Stop();
            CancelInvoke(nameof(EndOscillator));
            if (PodManager.Initialized)
            {
                await PodManager.SetMuteStateAsync(AudioChannel.Bilateral, true);
            }
        }

        protected override void OnPlaybackEnded() => playbackEndedNotifier?.Invoke();

        private async void EndOscillator()
        {
            await PodManager.SetMuteStateAsync(AudioChannel.Bilateral, true);
            OnPlaybackEnded();
        }

        /// <summary>
        /// Writes the oscillator's frequency (unless NaN) and each ear's attenuation in tenths of
        /// a dB, and mutes the ears whose attenuation is NaN.
        /// </summary>
        private static async Task SetPodAsync(double frequency, double leftAttenuation, double rightAttenuation)
        {
            PodManager.BatchUpdater batch = PodManager.CreateBatchUpdater();
            if (!double.IsNaN(frequency))
            {
                batch.Add(PodKey.SineFreq, (int)Math.Round(frequency));
            }
            if (!double.IsNaN(leftAttenuation))
            {
                batch.Add(PodKey.LeftAttenuation, (int)Math.Round(10 * leftAttenuation));
            }
            if (!double.IsNaN(rightAttenuation))
            {
                batch.Add(PodKey.RightAttenuation, (int)Math.Round(10 * rightAttenuation));
            }
            await batch.Send();
            await PodManager.SetMuteStateAsync(AudioChannel.Left, double.IsNaN(leftAttenuation));
            await PodManager.SetMuteStateAsync(AudioChannel.Right, double.IsNaN(rightAttenuation));
        }
    }
}
