/*
 * Picks exactly round(count × coherence / 100) dots each frame to step in the signal direction and
 * relocates every other dot to a random point in the aperture. Signal membership is redrawn each
 * frame into SequenceGroup. Lifetime respawn and the boundary handler follow the move.
 */
using System;
using UnityEngine;

namespace RDK
{
    public class WhiteNoiseAlgorithm : IMotionAlgorithm
    {
        public void InitializeDots(DotData[] dots, RdkContext ctx)
        {
            for (int i = 0; i < dots.Length; i++)
            {
                ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                RdkDirectionUtil.Random(ctx.Aperture, out dots[i].DirX, out dots[i].DirY, out dots[i].DirZ, ctx.Rng);
                dots[i].Age = AlgorithmUtil.StaggeredAge(ctx.Derived.LifetimeFrames, ctx.Rng);
            }
        }

        public void UpdateFrame(DotData[] dots, int frameIndex, RdkContext ctx)
        {
            int count = dots.Length;
            // 200 dots at 25% give 50 signal dots on every frame.
            int signalCount = Mathf.RoundToInt(count * ctx.Config.CoherencePercent / 100f);
            float velocity = ctx.Derived.VelocityPxPerFrame;
            Vector3 signalDir = ctx.Config.SignalDirection.normalized;
            // Stack storage for up to 512 dots avoids a heap allocation each frame.
            Span<int> indices = count <= 512 ? stackalloc int[count] : new int[count];
            AlgorithmUtil.RandomSubsetIndices(indices, count, signalCount, ctx.Rng);
            for (int i = 0; i < count; i++) dots[i].SequenceGroup = 0;
            for (int i = 0; i < signalCount; i++) dots[indices[i]].SequenceGroup = 1;

            for (int i = 0; i < count; i++)
            {
                if (dots[i].SequenceGroup == 1)
                {
                    dots[i].X += velocity * signalDir.x;
                    dots[i].Y += velocity * signalDir.y;
                    dots[i].Z += velocity * signalDir.z;
                }
                else
                {
                    // Noise dots jump rather than walk; this is where this algorithm differs from
                    // the Brownian one.
                    ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                }

                dots[i].Age++;
                if (dots[i].Age > ctx.Derived.LifetimeFrames)
                {
                    ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                    dots[i].Age = 1;
                }

                ctx.Boundary.HandleBoundary(ref dots[i], ctx);
            }
        }
    }
}
