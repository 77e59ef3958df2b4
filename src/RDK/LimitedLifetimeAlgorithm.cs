/*
 * Splits dots into interleaved groups and updates only one group per frame. Each updated dot
 * either steps in the signal direction, with probability CoherencePercent / 100, or jumps to a
 * random point. Below 50% coherence, a per-dot streak counter forbids two signal steps in a row.
 * _signalStreak is sized in InitializeDots, which must run before UpdateFrame with the same dot
 * array length.
 */
using UnityEngine;

namespace RDK
{
    public class LimitedLifetimeAlgorithm : IMotionAlgorithm
    {
        private readonly int _interleave;
        private int[] _signalStreak;

        public LimitedLifetimeAlgorithm(int interleave = 3)
        {
            _interleave = interleave;
        }

        public void InitializeDots(DotData[] dots, RdkContext ctx)
        {
            _signalStreak = new int[dots.Length];
            for (int i = 0; i < dots.Length; i++)
            {
                ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                RdkDirectionUtil.Random(ctx.Aperture, out dots[i].DirX, out dots[i].DirY, out dots[i].DirZ, ctx.Rng);
                dots[i].Age = AlgorithmUtil.StaggeredAge(ctx.Derived.LifetimeFrames, ctx.Rng);
                // Dot i joins group i % _interleave. With interleave 3, dot 7 is in group 1 and
                // moves on frames 1, 4, 7 and so on.
                dots[i].SequenceGroup = i % _interleave;
                _signalStreak[i] = 0;
            }
        }

        public void UpdateFrame(DotData[] dots, int frameIndex, RdkContext ctx)
        {
            int updateSubset = frameIndex % _interleave;
            // Each dot moves only every _interleave frames, so its step is scaled to match:
            // interleave 3 covers three per-frame distances at once.
            float velocity = ctx.Derived.VelocityPxPerFrame * _interleave;
            Vector3 signalDir = ctx.Config.SignalDirection.normalized;
            bool capSignalStreak = ctx.Config.CoherencePercent < 50f;

            for (int i = 0; i < dots.Length; i++)
            {
                if (dots[i].SequenceGroup != updateSubset) continue;

                bool isSignal = ctx.Rng.NextDouble() < (ctx.Config.CoherencePercent / 100.0);
                // A dot that has just made a signal step is forced to noise on its next update.
                if (capSignalStreak && _signalStreak[i] >= 1) isSignal = false;

                if (isSignal)
                {
                    dots[i].X += velocity * signalDir.x;
                    dots[i].Y += velocity * signalDir.y;
                    dots[i].Z += velocity * signalDir.z;
                    _signalStreak[i]++;
                }
                else
                {
                    ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                    _signalStreak[i] = 0;
                }

                // Age rises only on the dot's own updates, so with interleave 3 a lifetime of 15
                // spans about 45 frames.
                dots[i].Age++;
                if (dots[i].Age > ctx.Derived.LifetimeFrames)
                {
                    ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                    dots[i].Age = 1;
                    _signalStreak[i] = 0;
                }

                ctx.Boundary.HandleBoundary(ref dots[i], ctx);
            }
        }
    }
}
