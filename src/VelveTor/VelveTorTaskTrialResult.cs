/*
 * Per-trial result record. VelveTorTask.EvaluateTrial fills only the timing fields, response,
 * timedOut and isCorrect, and leaves hits, misses, falseAlarms and the rest at their defaults.
 */
using TaskPattern;
using System.Collections.Generic;
using JALVOTIA;
using Algorithm.AlgorithmTimeConstraints;

namespace VelveTor
{
    public class VelveTorTaskTrialResult : GeneralTaskTrialResult
    {
        public int hits;
        public int misses;
        public int falseAlarms;
        public bool perfectAnswer;
        public bool timedOut;
        public int lastSelectedIndex;
        public double presentationTime;
        public double endTime;
        public double responseTime;
        public double responseStartTime;
        public int response;
        public List<int> responseSequence;
    }
}
