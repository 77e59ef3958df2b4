/*
 * Settings for a random-dot stimulus: the motion algorithm, boundary handler and aperture factory,
 * plus display, dot and motion parameters with defaults.
 */
using System;
using UnityEngine;

namespace RDK
{
    public class RdkConfig
    {
        public IMotionAlgorithm Algorithm;
        public IBoundaryHandler Boundary;
        /// <summary>
        /// Defaults to a circular aperture built from the radius passed in.
        /// </summary>
        public Func<float, IAperture> CreateAperture = r => new CircularAperture(r);
        public float? FitToRadiusPixels;
        public DirectionRangeDistribution DirectionRangeDistribution;
        public float FrameRate = 60f;
        public int UpdateRateDivisor = 1;
        public float ApertureRadiusDeg = 2.5f;
        public float ViewingDistanceCm = 42f;
        public float ScreenWidthCm = 40f;
        public int ScreenResolutionX = 800;
        public int ScreenResolutionY = 600;
        public float DotDensity = 3.5f;
        public int DotCountOverride = -1;
        public float DotSizeArcmin = 14f;
        public float DotSpeedDegPerSec = 5f;
        public float StimulusDurationMs = 500f;
        public float DotLifetimeMs = 250f;
        public Vector3 SignalDirection = Vector3.right;
        /// <summary>
        /// A percentage from 0 to 100; the algorithms divide it by 100.
        /// </summary>
        public float CoherencePercent = 50f;
        public float DirectionRangeDeg = 40f;
    }
}
