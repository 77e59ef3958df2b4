// Stand-in for the Unity engine's Microphone. This machine has no recording device: the list of
// devices is empty, and a recording can't start, as in the engine when no microphone is there.
namespace UnityEngine
{
    public static class Microphone
    {
        public static string[] devices => new string[0];

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            Debug.LogError("Starting the microphone failed: no recording device is connected");
            return null;
        }

        public static void End(string deviceName) { }

        public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq)
        {
            minFreq = 0;
            maxFreq = 0;
        }
    }
}
