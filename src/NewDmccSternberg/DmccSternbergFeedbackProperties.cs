/*
 * Carries a trial's correctness, its time-out flag and the timing settings to the feedback view.
 */
using UnityEngine;
using TaskPattern;

namespace NewDmccSternberg
{
public class DmccSternbergFeedbackProperties : ITaskTrialFeedbackProperties 
{
	public bool isCorrect;
	public bool isTimeout;
	public DmccSternbergTimingConfig timingConfig;
}

} // end namespace DmccSternberg
