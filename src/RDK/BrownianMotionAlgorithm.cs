/*
 * Moves random dots so that a fixed number each frame travel in the signal direction, while the
 * rest take a fresh random direction. Signal membership is redrawn every frame into SequenceGroup,
 * so a dot's role does not carry over between frames. Dots respawn at a random point once their
 * age passes the lifetime, and then the boundary handler runs.
 */
using System;
using UnityEngine;

namespace RDK
{
    public class BrownianMotionAlgorithm : IMotionAlgorithm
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
            // This is an exact count, not a probability: 150 dots at 30% gives 45 signal dots
            // every frame, and coherence 0 gives none.
            int signalCount = Mathf.RoundToInt(count * ctx.Config.CoherencePercent / 100f);
            float velocity = ctx.Derived.VelocityPxPerFrame;
            Vector3 signalDir = ctx.Config.SignalDirection.normalized;
            // Up to 512 indices live on the stack, avoiding a heap allocation each frame; larger
            // counts allocate an array.
            Span<int> indices = count <= 512 ? stackalloc int[count] : new int[count];
            AlgorithmUtil.RandomSubsetIndices(indices, count, signalCount, ctx.Rng);
            // Groups are cleared first so that last frame's signal dots do not carry over.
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
                    // Noise dots overwrite their stored direction every frame, so a noise dot
                    // changes heading on each step.
                    RdkDirectionUtil.Random(ctx.Aperture, out dots[i].DirX, out dots[i].DirY, out dots[i].DirZ, ctx.Rng);
                    dots[i].X += velocity * dots[i].DirX;
                    dots[i].Y += velocity * dots[i].DirY;
                    dots[i].Z += velocity * dots[i].DirZ;
                }

                dots[i].Age++;
                // A respawned dot keeps its direction and restarts at age 1; the boundary handler
                // still runs afterwards.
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
