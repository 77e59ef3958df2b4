/*
 * What a motion algorithm reads while it runs a stimulus: the settings, the quantities derived
 * from them for the display, the aperture, the boundary handler and the random source.
 */
using System;
using UnityEngine;

namespace RDK
{
    public class RdkContext
    {
        public RdkConfig Config { get; }
        public RdkDerivedParams Derived { get; }
        public IAperture Aperture { get; }
        public IBoundaryHandler Boundary { get; }
        public System.Random Rng { get; }

        public RdkContext(RdkConfig config, System.Random rng)
        {
            Config = config;
            Derived = new RdkDerivedParams(config);
            Aperture = config.CreateAperture(Derived.ApertureRadiusPx);
            Boundary = config.Boundary;
            Rng = rng;
        }
    }

    /// <summary>
    /// The display's pixels per degree of visual angle (from its width and viewing distance, or
    /// fitted to FitToRadiusPixels), the aperture's radius in pixels, the dot count (the density
    /// over the aperture's area, unless overridden), the step of a dot in pixels per update and
    /// the lifetime in updates. An update is every UpdateRateDivisor-th frame.
    /// </summary>
    public class RdkDerivedParams
    {
        public float PixelsPerDegree { get; }
        public float ApertureRadiusPx { get; }
        public int DotCount { get; }
        public float UpdatesPerSecond { get; }
        public float VelocityPxPerFrame { get; }
        public int LifetimeFrames { get; }

        public RdkDerivedParams(RdkConfig config)
        {
            float screenDeg = 2f * Mathf.Atan(config.ScreenWidthCm / (2f * config.ViewingDistanceCm)) * Mathf.Rad2Deg;
            PixelsPerDegree = config.FitToRadiusPixels.HasValue
                ? config.FitToRadiusPixels.Value / config.ApertureRadiusDeg
                : config.ScreenResolutionX / screenDeg;
            ApertureRadiusPx = config.ApertureRadiusDeg * PixelsPerDegree;
            DotCount = config.DotCountOverride >= 0
                ? config.DotCountOverride
                : Mathf.RoundToInt(config.DotDensity * Mathf.PI * config.ApertureRadiusDeg * config.ApertureRadiusDeg);
            UpdatesPerSecond = config.FrameRate / Math.Max(1, config.UpdateRateDivisor);
            VelocityPxPerFrame = config.DotSpeedDegPerSec * PixelsPerDegree / UpdatesPerSecond;
            LifetimeFrames = Math.Max(1, Mathf.RoundToInt(config.DotLifetimeMs / 1000f * UpdatesPerSecond));
        }
    }
}
