/*
 * Gives every dot its own direction, drawn within a range around the signal direction using the
 * configured distribution. Each frame, all dots are then moved as signal dots.
 */
using UnityEngine;

namespace RDK
{
    public class GlobalMotionIntegrationAlgorithm : IMotionAlgorithm
    {
        public void InitializeDots(DotData[] dots, RdkContext ctx)
        {
            Vector3 signalDir = ctx.Config.SignalDirection.normalized;
            // Half the full range in radians: DirectionRangeDeg 40 gives 20 degrees, about 0.349
            // rad, on each side of the signal direction.
            float halfRangeRad = ctx.Config.DirectionRangeDeg * 0.5f * Mathf.Deg2Rad;
            for (int i = 0; i < dots.Length; i++)
            {
                ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                RdkDirectionUtil.RandomInRange(ctx.Aperture, signalDir.x, signalDir.y, signalDir.z,
                    halfRangeRad, ctx.Config.DirectionRangeDistribution,
                    out dots[i].DirX, out dots[i].DirY, out dots[i].DirZ, ctx.Rng);
                dots[i].Age = AlgorithmUtil.StaggeredAge(ctx.Derived.LifetimeFrames, ctx.Rng);
            }
        }

        public void UpdateFrame(DotData[] dots, int frameIndex, RdkContext ctx)
        {
            Vector3 signalDir = ctx.Config.SignalDirection.normalized;
            float halfRangeRad = ctx.Config.DirectionRangeDeg * 0.5f * Mathf.Deg2Rad;
            float velocity = ctx.Derived.VelocityPxPerFrame;
            for (int i = 0; i < dots.Length; i++)
            {
                // Translation and aging are left to AlgorithmUtil.TranslateAndAge, which receives
                // the signal direction and half range on every frame.
                AlgorithmUtil.TranslateAndAge(ref dots[i], velocity, ctx, isSignal: true,
                    signalDir.x, signalDir.y, signalDir.z, halfRangeRad);
            }
        }
    }
}
