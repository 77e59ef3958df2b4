/*
 * Holds the container that the task view switches on and off.
 */
using UnityEngine;
using NewMuri.Core;

namespace MatchToSample {

    public class MatchToSampleTaskViewElements: CoreTaskViewElements {
        public Transform container;
    }
}
