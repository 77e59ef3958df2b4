/*
 * Directions of motion as unit vectors in the aperture's plane (x to the right, y up), from an
 * angle in degrees counter-clockwise from the right.
 */
using System;
using UnityEngine;

namespace RDK
{
    public static class RdkDirectionUtil
    {
        public static void FromDegrees(float degrees, out float x, out float y, out float z)
        {
            FromRadians(degrees * Mathf.Deg2Rad, out x, out y, out z);
        }

        /// <summary>
        /// Any direction in the aperture's plane, all equally likely.
        /// </summary>
        public static void Random(IAperture aperture, out float x, out float y, out float z, System.Random rng)
        {
            FromRadians((float)(rng.NextDouble() * 2.0 * Math.PI), out x, out y, out z);
        }

        /// <summary>
        /// A direction within halfRangeRad either side of the centre direction (cx, cy, cz).
        /// </summary>
        public static void RandomInRange(IAperture aperture, float cx, float cy, float cz, float halfRangeRad,
            DirectionRangeDistribution distribution, out float x, out float y, out float z, System.Random rng)
        {
            float offset = (float)(rng.NextDouble() * 2.0 - 1.0) * halfRangeRad;
            FromRadians(Mathf.Atan2(cy, cx) + offset, out x, out y, out z);
        }

        private static void FromRadians(float radians, out float x, out float y, out float z)
        {
            x = Mathf.Cos(radians);
            y = Mathf.Sin(radians);
            z = 0f;
        }
    }
}
