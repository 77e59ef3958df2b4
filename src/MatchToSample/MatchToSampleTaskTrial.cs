/*
 * Match-to-sample trial type that adds nothing of its own; all its behaviour comes from
 * GeneralTaskTrial.
 */
using TaskPattern;
using CoreTP;
using BGC.Audio;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ItemSelector;
using SimpleStimulusResponse.PART;
using SimpleStimulusResponse.PART.StageInfoOptions.ResponseOptions;
using SimpleStimulusResponse.PART.StageInfoOptions.StimOptions;

#nullable enable

namespace MatchToSample
{
    public class MatchToSampleTaskTrial : GeneralTaskTrial
	{
	}
}
