/*
 * The region the dots live in, and what happens to a dot that leaves it.
 */
using System;
using UnityEngine;

namespace RDK
{
    public interface IAperture
    {
        float Radius { get; }

        bool Contains(float x, float y, float z);

        void RandomPointInside(out float x, out float y, out float z, System.Random rng);
    }

    /// <summary>
    /// A disc of the given radius in the x-y plane, centred on the origin.
    /// </summary>
    public class CircularAperture : IAperture
    {
        public float Radius { get; }

        public CircularAperture(float radius)
        {
            Radius = radius;
        }

        public bool Contains(float x, float y, float z) => x * x + y * y <= Radius * Radius;

        /// <summary>
        /// Uniform over the disc's area.
        /// </summary>
        public void RandomPointInside(out float x, out float y, out float z, System.Random rng)
        {
            float r = Radius * (float)Math.Sqrt(rng.NextDouble());
            float angle = (float)(rng.NextDouble() * 2.0 * Math.PI);
            x = r * Mathf.Cos(angle);
            y = r * Mathf.Sin(angle);
            z = 0f;
        }
    }

    /// <summary>
    /// Brings back a dot that has left the aperture.
    /// </summary>
    public interface IBoundaryHandler
    {
        void HandleBoundary(ref DotData dot, RdkContext ctx);
    }

    /// <summary>
    /// A dot that leaves starts again at a random point inside.
    /// </summary>
    public class ReRandomizeBoundary : IBoundaryHandler
    {
        public void HandleBoundary(ref DotData dot, RdkContext ctx)
        {
            if (!ctx.Aperture.Contains(dot.X, dot.Y, dot.Z))
            {
                ctx.Aperture.RandomPointInside(out dot.X, out dot.Y, out dot.Z, ctx.Rng);
            }
        }
    }

    /// <summary>
    /// Space wraps around the square that bounds the aperture: a dot that leaves it on one side
    /// comes back in on the other.
    /// </summary>
    public class BoxWrapBoundary : IBoundaryHandler
    {
        public void HandleBoundary(ref DotData dot, RdkContext ctx)
        {
            float r = ctx.Aperture.Radius;
            dot.X = Wrap(dot.X, r);
            dot.Y = Wrap(dot.Y, r);
        }

        private static float Wrap(float v, float r) => v - 2f * r * Mathf.Floor((v + r) / (2f * r));
    }

    /// <summary>
    /// A dot that leaves comes back in on the rim opposite where it left, turned about the centre
    /// by a random angle of up to MaxOffsetDeg either way.
    /// </summary>
    public class AngularOffsetWrapBoundary : IBoundaryHandler
    {
        private readonly float _maxOffsetDeg;

        public AngularOffsetWrapBoundary(float maxOffsetDeg)
        {
            _maxOffsetDeg = maxOffsetDeg;
        }

        public void HandleBoundary(ref DotData dot, RdkContext ctx)
        {
            if (ctx.Aperture.Contains(dot.X, dot.Y, dot.Z))
            {
                return;
            }
            float angle = Mathf.Atan2(-dot.Y, -dot.X) + (float)(ctx.Rng.NextDouble() * 2.0 - 1.0) * _maxOffsetDeg * Mathf.Deg2Rad;
            float r = ctx.Aperture.Radius;
            dot.X = r * Mathf.Cos(angle);
            dot.Y = r * Mathf.Sin(angle);
        }
    }
}
