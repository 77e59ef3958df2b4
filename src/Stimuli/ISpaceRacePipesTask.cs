/*
 * Race task settings: a binary-outcome algorithm, the number of races, flags for loading colocated
 * or separated boards, a tutorial race, the listen button, distractors and their synchronization,
 * audio and distraction timers, and the audio-to-distraction delay.
 */
using BGC.Parameters.Algorithms;
using UnityEngine;

namespace Stimuli
{
    public interface ISpaceRacePipesTask
    {
        IBinaryOutcomeAlgorithm GetAlgorithm();
        int GetNumberOfRaces();
        bool loadColocatedBoards();

        bool loadSeparatedBoards();

        bool doTutorialRace();
        bool enableListenButton();

        bool enableDistractors();

        bool enableDistractionSynchronization();

        bool enableAudioTimer();

        bool enableDistractionTimer();

        double audioToDistractionDelay();
    }
}
