// Stand-in for the driver of the audio Pod, a device that plays the program's sound through its
// own attenuators and oscillator. No Pod is connected here: no port is found, Initialize reports
// it, and nothing is sent. Compiled into the program, beside the BGC.Audio types it takes.
using System.Threading.Tasks;
using BGC.Audio;

namespace Stimuli.Pod
{
    /// <summary>The Pod's registers.</summary>
    public enum PodKey
    {
        SineFreq,
        SineFreqCal,
        LeftMute,
        RightMute,
        LeftAttenuation,
        RightAttenuation
    }

    public static class PodManager
    {
        public enum InitializeResult
        {
            Success,
            NoPortsFound
        }

        /// <summary>Writes to several registers, sent together.</summary>
        public class BatchUpdater
        {
            public void Add(PodKey key, int value) { }

            public Task Send() => Task.CompletedTask;
        }

        public static bool Initialized => false;

        public static string[] GetPorts() => new string[0];

        public static Task<InitializeResult> Initialize() => Task.FromResult(InitializeResult.NoPortsFound);

        public static string InitializeResultDescription(InitializeResult result) =>
            result == InitializeResult.Success ? "Pod connected" : "No Pod found: no port answered";

        public static int GetValue(PodKey key) => 0;

        public static BatchUpdater CreateBatchUpdater() => new BatchUpdater();

        public static Task SetMuteStateAsync(AudioChannel channel, bool muted) => Task.CompletedTask;
    }
}
