/*
 * Steps the motion algorithms share.
 */
using System;

namespace RDK
{
    public static class AlgorithmUtil
    {
        /// <summary>
        /// An age from 1 to lifetimeFrames, so that the dots' lifetimes do not all end together.
        /// </summary>
        public static int StaggeredAge(int lifetimeFrames, System.Random rng) => rng.Next(1, Math.Max(1, lifetimeFrames) + 1);

        /// <summary>
        /// Fills indices with 0 to count - 1, its first subsetCount a random choice among them.
        /// </summary>
        public static void RandomSubsetIndices(Span<int> indices, int count, int subsetCount, System.Random rng)
        {
            for (int i = 0; i < count; i++)
            {
                indices[i] = i;
            }
            for (int i = 0; i < Math.Min(subsetCount, count); i++)
            {
                int j = rng.Next(i, count);
                (indices[i], indices[j]) = (indices[j], indices[i]);
            }
        }

        /// <summary>
        /// Moves a dot one step along its own direction and ages it. A dot past its lifetime starts
        /// again at a random point, its new direction within the range around the signal direction
        /// when it is a signal dot, else any. The boundary handler runs last.
        /// </summary>
        public static void TranslateAndAge(ref DotData dot, float velocity, RdkContext ctx, bool isSignal,
            float signalX, float signalY, float signalZ, float halfRangeRad)
        {
            dot.X += velocity * dot.DirX;
            dot.Y += velocity * dot.DirY;
            dot.Z += velocity * dot.DirZ;
            dot.Age++;
            if (dot.Age > ctx.Derived.LifetimeFrames)
            {
                ctx.Aperture.RandomPointInside(out dot.X, out dot.Y, out dot.Z, ctx.Rng);
                if (isSignal)
                {
                    RdkDirectionUtil.RandomInRange(ctx.Aperture, signalX, signalY, signalZ, halfRangeRad,
                        ctx.Config.DirectionRangeDistribution, out dot.DirX, out dot.DirY, out dot.DirZ, ctx.Rng);
                }
                else
                {
                    RdkDirectionUtil.Random(ctx.Aperture, out dot.DirX, out dot.DirY, out dot.DirZ, ctx.Rng);
                }
                dot.Age = 1;
            }
            ctx.Boundary.HandleBoundary(ref dot, ctx);
        }
    }
}
