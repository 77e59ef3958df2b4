/*
 * Carries a trial's correctness, its timeout flag and its timing settings to the trial feedback
 * step.
 */
using UnityEngine;
using JALVOTIA.Core;
using EFMat;
using TaskPattern;


namespace DmccSternberg
{
	public class DmccSternbergFeedbackProperties : ITaskTrialFeedbackProperties
	{
		public bool isCorrect;
		public bool isTimeout;
		public DmccSternbergTimingConfig timingConfig;
	}
}
