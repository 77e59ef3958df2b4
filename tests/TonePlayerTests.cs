/*
 * Checks that TonePlayer plays its clip back to back the requested number of times, and that a new
 * start replaces the repeats left over from an earlier one, with time advanced through PlayerLoop.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    [Collection("PlayerLoop")]
    public class TonePlayerTests
    {
        private static TonePlayer OneSecondTone()
        {
            PlayerLoop.Reset();
            TonePlayer player = SceneObjects.Create<TonePlayer>();
            // 1000 samples at 1000 Hz on one channel make a clip exactly one second long.
            player.audioClip = AudioClip.Create("tone", 1000, 1, 1000, false);
            return player;
        }

        [Fact]
        public void PlaysTheClipBackToBackTheGivenNumberOfTimes()
        {
            TonePlayer player = OneSecondTone();
            player.StartRepeatedPlayback(2);

            // At 1.5 s the second play is still running; by 2.1 s both plays have ended.
            PlayerLoop.RunFor(1.5f);
            Assert.True(player.audioSource.isPlaying);
            PlayerLoop.RunFor(0.6f);
            Assert.False(player.audioSource.isPlaying);
        }

        [Fact]
        public void ARestartDropsTheRepeatsLeftFromTheEarlierStart()
        {
            TonePlayer player = OneSecondTone();
            player.StartRepeatedPlayback(3);
            PlayerLoop.RunFor(0.5f);

            player.StartRepeatedPlayback(1);
            // Had the three repeats from the first start been kept, the clip would still be
            // playing at 1.7 s.
            PlayerLoop.RunFor(1.2f);

            Assert.False(player.audioSource.isPlaying);
        }
    }
}
