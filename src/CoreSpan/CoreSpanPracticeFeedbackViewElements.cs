/*
 * Scene references for practice feedback: a container, the correct and incorrect markers, and
 * timing settings.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using TaskPattern;

namespace CoreSpan
{
	public class CoreSpanPracticeFeedbackViewElements : MonoBehaviour, ITaskViewElements
	{
		public CoreSpanTimingConfig timingConfig;

		public Transform container;
		public Transform correct;
		public Transform incorrect;
	}
}
