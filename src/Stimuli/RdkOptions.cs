/*
 * The motion algorithm and boundary choices of a global motion stage. Each motion option makes its
 * algorithm and writes what it controls into the stimulus settings from value sources (fixed, or
 * following the stage's difficulty); each boundary option makes its handler.
 */
using System;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ValueSource;
using BGC.Parameters;
using RDK;

namespace Stimuli
{
    /// <summary>
    /// Hands the difficulty algorithm to the option's value sources.
    /// </summary>
    public abstract class RdkMotionAlgorithmOptionBase : CommonPropertyGroup, IRdkMotionAlgorithmOption
    {
        public abstract IMotionAlgorithm CreateAlgorithm();

        public void Initialize(IAdaptiveDifficultyAlgorithm algorithm) => this.InitializeValueSources(algorithm);

        public abstract void ApplyToConfig(RdkConfig config);
    }

    /// <summary>
    /// The options whose level is the share of dots moving in the signal direction.
    /// </summary>
    public abstract class RdkCoherenceOptionBase : RdkMotionAlgorithmOptionBase
    {
        [PropertyGroupTitle("Coherence (%)", "CoherencePercent")]
        [ValueSourceSelection]
        public IValueSource Coherence { get; set; }

        public override void ApplyToConfig(RdkConfig config) => config.CoherencePercent = (float)Coherence.GetValue();
    }

    /// <summary>
    /// Every dot is a signal dot with a direction of its own within the range around the signal
    /// direction; the range is the level.
    /// </summary>
    [PropertyChoiceTitle("Global Motion Integration", "GlobalMotionIntegration")]
    public class GlobalMotionIntegrationOption : RdkMotionAlgorithmOptionBase
    {
        [PropertyGroupTitle("Direction Range (deg)", "DirectionRangeDeg")]
        [ValueSourceSelection]
        public IValueSource DirectionRange { get; set; }

        public override IMotionAlgorithm CreateAlgorithm() => new GlobalMotionIntegrationAlgorithm();

        public override void ApplyToConfig(RdkConfig config) => config.DirectionRangeDeg = (float)DirectionRange.GetValue();
    }

    [PropertyChoiceTitle("White Noise", "WhiteNoise")]
    public class WhiteNoiseOption : RdkCoherenceOptionBase
    {
        public override IMotionAlgorithm CreateAlgorithm() => new WhiteNoiseAlgorithm();
    }

    [PropertyChoiceTitle("Brownian Motion", "BrownianMotion")]
    public class BrownianMotionOption : RdkCoherenceOptionBase
    {
        public override IMotionAlgorithm CreateAlgorithm() => new BrownianMotionAlgorithm();
    }

    [PropertyChoiceTitle("Movshon-Newsome", "MovshonNewsome")]
    [IntFieldDisplay("Interleave", "Interleaved Groups", 3, 1, int.MaxValue, "")]
    public class MovshonNewsomeOption : RdkCoherenceOptionBase
    {
        [DisplayInputField("Interleave")]
        public int Interleave { get; set; }

        public override IMotionAlgorithm CreateAlgorithm() => new MovshonNewsomeAlgorithm(Interleave);
    }

    [PropertyChoiceTitle("Limited Lifetime", "LimitedLifetime")]
    [IntFieldDisplay("Interleave", "Interleaved Groups", 3, 1, int.MaxValue, "")]
    public class LimitedLifetimeOption : RdkCoherenceOptionBase
    {
        [DisplayInputField("Interleave")]
        public int Interleave { get; set; }

        public override IMotionAlgorithm CreateAlgorithm() => new LimitedLifetimeAlgorithm(Interleave);
    }

    [PropertyChoiceTitle("Re-Randomize", "ReRandomize")]
    public class ReRandomizeBoundaryOption : CommonPropertyGroup, IRdkBoundaryOption
    {
        public IBoundaryHandler CreateBoundary() => new ReRandomizeBoundary();
    }

    [PropertyChoiceTitle("Box Wrap", "BoxWrap")]
    public class BoxWrapBoundaryOption : CommonPropertyGroup, IRdkBoundaryOption
    {
        public IBoundaryHandler CreateBoundary() => new BoxWrapBoundary();
    }

    [PropertyChoiceTitle("Angular Offset Wrap", "AngularOffsetWrap")]
    [DoubleFieldDisplay("MaxOffsetDeg", "Maximum Angular Offset", 0, 0, 180, "degrees")]
    public class AngularOffsetWrapBoundaryOption : CommonPropertyGroup, IRdkBoundaryOption
    {
        [DisplayInputField("MaxOffsetDeg")]
        public double MaxOffsetDeg { get; set; }

        public IBoundaryHandler CreateBoundary() => new AngularOffsetWrapBoundary((float)MaxOffsetDeg);
    }
}
