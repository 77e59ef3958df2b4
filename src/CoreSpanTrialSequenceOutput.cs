/*
 * Per-trial response record: typed response, target sequence, response start and submit times, and
 * a timeout flag.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class CoreSpanTrialSequenceOutput : CoreSequence.GeneralTrialSequenceOutput
    {
        public double responseStartTime;
        public double responseSubmitTime;
        public string response;
        public string targetSequence;
        public bool timedOut;
    }
