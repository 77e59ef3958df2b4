/*
 * The trials of one go/no-go task, from its data file. Each trial shows a collectible: the entry
 * of the file's "Trials" (a practice's: "PracticeTrials") that the stage's item selector picks (a
 * practice's go in order), over the file's "DefaultShape". It is to be collected when it has the
 * file's "CorrectProperties", or always in a simple reaction time task. The file's "Timing" times
 * each trial. Nav stimuli come on a clock of their own, which moves a trial's duration a trial:
 * the first is due at the stage's first nav time, each next one a nav interval after the last;
 * the first trial to begin once one is due shows it, with the directions of the file's next
 * "NavTrials" entry. A nav stimulus's response duration and the interval after it follow their
 * algorithms' difficulties, from their values at difficulty 1 to those at the maximum difficulty;
 * both algorithms take the outcome of each nav response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Algorithm.ItemSelector;
using LightJson;
using PolyRules;
using Stimuli;

namespace GoNoGo
{
    public class GoNoGoTaskDataset
    {
        private readonly GoNoGoTaskStageInfo _stageInfo;
        private readonly List<PolyRulesPropertySet> _collectibles;
        private readonly List<GoNoGoNavTrialDataConfig> _navTrials;
        private readonly PolyRulesPropertySet _correctProperties;
        private readonly PolyRulesPropertySet _defaultShape;
        private readonly GoNoGoTrialTimingData _timing;
        private readonly IItemSelector _selector;
        private readonly int _numTrials;
        private readonly bool _collectAll;
        private readonly List<GoNoGoNavigationStimulus> _navStimuli = new List<GoNoGoNavigationStimulus>();
        private int _trialNumber;
        private double _time;
        private double _nextNavTime;

        public GoNoGoTaskDataset(GoNoGoTaskConfig config, bool practice)
        {
            JsonObject json = config.DatasetJson;
            _stageInfo = config.StageInfo;
            _collectibles = json[practice ? "PracticeTrials" : "Trials"].AsJsonArray.Select(x => PolyRulesPropertySet.FromJson(x.AsJsonObject)).ToList();
            _navTrials = json["NavTrials"].AsJsonArray.Select(x => GoNoGoNavTrialDataConfig.FromJson(x.AsJsonObject)).ToList();
            _correctProperties = PolyRulesPropertySet.FromJson(json["CorrectProperties"].AsJsonObject);
            _defaultShape = PolyRulesPropertySet.FromJson(json["DefaultShape"].AsJsonObject);
            _timing = GoNoGoTrialTimingData.FromJson(json["Timing"].AsJsonObject);
            _selector = practice ? new InOrderItemSelector() : _stageInfo.ItemSelector;
            _numTrials = practice ? _collectibles.Count : _stageInfo.TerminationRulesGeneral.NumTrials;
            _collectAll = config.TaskParameters is SimpleRTTaskParameters;
        }

        /// <summary>
        /// The next trial, or null after the last; previousResult is null before the first.
        /// </summary>
        public GoNoGoTaskDatasetItem NextTrial(GoNoGoTaskTrialResult previousResult)
        {
            if (_trialNumber == 0)
            {
                (_selector as ItemSelectorBase)?.SetNaturalCount(_collectibles.Count);
                _selector.Initialize();
                _stageInfo.NavResponseDurationAlgorithm.Initialize();
                _stageInfo.NavIntervalAlgorithm.Initialize();
                _nextNavTime = _stageInfo.FirstNavTimeOffset;
            }
            else if (previousResult.EvaluatorOutput.HasNavResponse)
            {
                _stageInfo.NavResponseDurationAlgorithm.SubmitTrialResult(previousResult.EvaluatorOutput.NavCorrect);
                _stageInfo.NavIntervalAlgorithm.SubmitTrialResult(previousResult.EvaluatorOutput.NavCorrect);
            }
            if (_trialNumber == _numTrials)
            {
                return null;
            }

            var item = new GoNoGoTaskDatasetItem
            {
                TrialNumber = ++_trialNumber,
                CorrectProperties = _correctProperties,
                Collectible = ShapeBuildInstructions.From(_collectibles[_selector.GetNextItem()], _defaultShape),
                Timing = _timing.Clone(),
                SharedNavStimuli = _navStimuli
            };
            item.ShouldCollect = _collectAll || _correctProperties.Matches(item.Collectible);
            if (_navTrials.Count > 0 && _time >= _nextNavTime)
            {
                item.NavIndex = _navStimuli.Count;
                _navStimuli.Add(new GoNoGoNavigationStimulus
                {
                    Index = item.NavIndex,
                    Directions = _navTrials[item.NavIndex % _navTrials.Count].Directions,
                    ResponseDuration = AtDifficulty(_stageInfo.NavResponseDurationAlgorithm, _stageInfo.MinNavResponseDuration, _stageInfo.MaxNavResponseDuration)
                });
                _nextNavTime = _time + AtDifficulty(_stageInfo.NavIntervalAlgorithm, _stageInfo.MinNavInterval, _stageInfo.MaxNavInterval);
            }
            _time += _timing.TrialDuration;
            return item;
        }

        private static double AtDifficulty(IAdaptiveDifficultyAlgorithmWithMaxDifficulty algorithm, double atFirst, double atMaximum)
        {
            if (algorithm.MaximumDifficulty <= 1)
            {
                return atFirst;
            }
            double progress = Math.Min(1.0, (double)(algorithm.Difficulty - 1) / (algorithm.MaximumDifficulty - 1));
            return atFirst + (atMaximum - atFirst) * progress;
        }
    }

    public class GoNoGoTaskDatasetItem
    {
        public int TrialNumber;
        public PolyRulesPropertySet CorrectProperties;
        public ShapeBuildInstructions Collectible;
        public bool ShouldCollect;
        public GoNoGoTrialTimingData Timing;

        /// <summary>
        /// The task's nav stimuli so far, and the index of this trial's among them (-1: none).
        /// </summary>
        public List<GoNoGoNavigationStimulus> SharedNavStimuli;
        public int NavIndex = -1;

        public JsonObject ToJson()
        {
            return new JsonObject
            {
                { "Collectible", Collectible.ToJson() },
                { "ShouldCollect", ShouldCollect },
                { "AppearTime", Timing.AppearTime },
                { "ResponseDuration", Timing.ResponseDuration },
            };
        }
    }

    /// <summary>
    /// A wave of directions to enter in order, within its response duration (seconds).
    /// </summary>
    public class GoNoGoNavigationStimulus
    {
        public int Index;
        public List<GoNoGoDirection> Directions;
        public double ResponseDuration;

        public JsonObject ToJson()
        {
            return new JsonObject
            {
                { "Index", Index },
                { "Directions", new JsonArray(Directions.Select(x => new JsonValue(x.ToString()))) },
                { "ResponseDuration", ResponseDuration },
            };
        }
    }
}
