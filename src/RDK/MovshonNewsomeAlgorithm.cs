/*
 * Updates one interleaved group of dots per frame. Each updated dot independently either steps in
 * the signal direction, with probability CoherencePercent / 100, or is replaced at a random point
 * inside the aperture. Unlike the limited-lifetime variant, a dot may take signal steps on
 * consecutive updates.
 */
using System;
using UnityEngine;

namespace RDK
{
    public class MovshonNewsomeAlgorithm : IMotionAlgorithm
    {
        private readonly int _interleave;

        public MovshonNewsomeAlgorithm(int interleave = 3)
        {
            _interleave = interleave;
        }

        public void InitializeDots(DotData[] dots, RdkContext ctx)
        {
            for (int i = 0; i < dots.Length; i++)
            {
                ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                RdkDirectionUtil.Random(ctx.Aperture, out dots[i].DirX, out dots[i].DirY, out dots[i].DirZ, ctx.Rng);
                dots[i].Age = AlgorithmUtil.StaggeredAge(ctx.Derived.LifetimeFrames, ctx.Rng);
                // A dot updates on frames where frameIndex % _interleave equals i % _interleave.
                dots[i].SequenceGroup = i % _interleave;
            }
        }

        public void UpdateFrame(DotData[] dots, int frameIndex, RdkContext ctx)
        {
            int updateSubset = frameIndex % _interleave;
            // The interleave multiplies the velocity, so a dot updated every third frame covers
            // three frames' distance per step.
            float velocity = ctx.Derived.VelocityPxPerFrame * _interleave;
            Vector3 signalDir = ctx.Config.SignalDirection.normalized;

            for (int i = 0; i < dots.Length; i++)
            {
                if (dots[i].SequenceGroup != updateSubset) continue;

                // Each dot is drawn separately, so the signal count varies from frame to frame:
                // 100 updated dots at 30% give about 30 on average.
                if (ctx.Rng.NextDouble() < (ctx.Config.CoherencePercent / 100.0))
                {
                    dots[i].X += velocity * signalDir.x;
                    dots[i].Y += velocity * signalDir.y;
                    dots[i].Z += velocity * signalDir.z;
                }
                else
                {
                    ctx.Aperture.RandomPointInside(out dots[i].X, out dots[i].Y, out dots[i].Z, ctx.Rng);
                }

                // Age advances only on the dot's own updates, not on every frame.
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
