/*
 * Task-level view: shows or hides one container and reports trial feedback as finished at once,
 * without showing anything.
 */
using System;
using BGC.EventHandling;
using JALVOTIA.Core;
using TaskPattern;
using EFMat;

namespace DmccAxCpt
{
	public class DmccAxCptTaskView : GeneralTaskView, ITaskTrialFeedback, ITrialLifecycleDelegate
	{
    private DmccAxCptTaskViewElements _elements => Elements as DmccAxCptTaskViewElements;
		private DmccAxCptTaskViewConfig _config => Config as DmccAxCptTaskViewConfig;

		/// <summary>
		/// Presenting and dismissing only toggle the container object.
		/// </summary>
		protected override bool DoPresent()
		{
      _elements.container.gameObject.SetActive(true);
      return false;

    }

		protected override bool DoDismiss()
		{
      _elements.container.gameObject.SetActive(false);
			return false;
		}


		/// <summary>
		/// Lifecycle callbacks are required by the interface and have nothing to do here.
		/// </summary>
		public void TrialWillRun(ITaskTrial trial)
		{

		}


		public void TrialDidRun(ITaskTrial trial)
		{
		}



		#region ITaskTrialFeedback

		/// <summary>
		/// Calls done straight away, so the trial flow never waits on feedback; a null callback is
		/// skipped.
		/// </summary>
		public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
		{
			if (done != null)
			{
				done(this);
			}
		}

		#endregion
	}
}
