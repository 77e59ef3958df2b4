/*
 * Creates a motion algorithm, receives an adaptive difficulty algorithm through Initialize, and
 * writes its own settings into an RdkConfig.
 */
using Algorithm.AdaptiveDifficultyAlgorithm;
using BGC.Parameters;
using RDK;

using UnityEngine;

namespace Stimuli
{
    [PropertyGroupTitle("Motion Algorithm", "")]
    public interface IRdkMotionAlgorithmOption : IPropertyGroup
    {
        IMotionAlgorithm CreateAlgorithm();

        void Initialize(IAdaptiveDifficultyAlgorithm algorithm);

        void ApplyToConfig(RdkConfig config);
    }
}
