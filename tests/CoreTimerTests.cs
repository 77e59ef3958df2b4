/*
 * Starts two delays on one CoreTimer and cancels after half a second. Only the later delay ends at
 * once with false; the earlier one runs to its own 1 s end and also yields false.
 */
using CoreTP;
using Cysharp.Threading.Tasks;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Runs on the engine stand-in's static player loop, so it shares a collection with other such tests.</summary>
    [Collection("PlayerLoop")]
    public class CoreTimerTests
    {
        private static bool Done(UniTask<bool> delay) => delay.GetAwaiter().IsCompleted;

        [Fact]
        public void CancelCutsShortOnlyTheLatestDelayAndThrowsNothing()
        {
            PlayerLoop.Reset();
            CoreTimer timer = new CoreTimer();
            UniTask<bool> earlier = timer.StartDelay(1f);
            UniTask<bool> latest = timer.StartDelay(10f);
            PlayerLoop.RunFor(0.5f);

            timer.Cancel();
            // One loop step before checking, so the cancelled delay has a frame to complete.
            PlayerLoop.Step();

            Assert.True(Done(latest));
            Assert.False(latest.GetAwaiter().GetResult());
            Assert.False(Done(earlier));
            // 0.6 s more takes the loop past the earlier delay's 1 s mark (0.5 + 0.6 = 1.1).
            Assert.True(PlayerLoop.RunUntil(() => Done(earlier), 0.6f));
            Assert.False(earlier.GetAwaiter().GetResult());
        }
    }
}
