/*
 * The outer task view. Presenting and dismissing show and hide its container, and the trial
 * lifecycle hooks do nothing. Feedback invokes the done callback immediately without showing
 * anything.
 */
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using System;
using EFMat;
using CoreTP;

namespace MuriHub
{
  public class MuriHubTaskView : GeneralTaskView, ITaskTrialFeedback, ITrialLifecycleDelegate
  {
    private MuriHubTaskViewElements _elements => Elements as MuriHubTaskViewElements;
    private MuriHubTaskViewConfig _config => Config as MuriHubTaskViewConfig;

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

    public void TrialWillRun(ITaskTrial trial)
    {
    }

    public void TrialDidRun(ITaskTrial trial)
    {
    }

    public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
    {
      // done may be null, in which case the call is skipped.
      done?.Invoke(this);
    }


  }
}
