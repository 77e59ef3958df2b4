/*
 * Shows one trial's probe and its feedback. DoPresent cancels any pending delay and starts a
 * sequence: it hides x, shows the probe with a cue-coloured outline for stimDisplayTime seconds,
 * hides the probe and then shows x in black. Feedback also cancels the delay. A timeout shows x in
 * red for half a second before the done callback runs, while any other result hides the probe and
 * x at once.
 */
using System;
using TaskPattern;
using UnityEngine;
using UnityEngine.UI;
using CoreTP;
using Cysharp.Threading.Tasks;

namespace MuriHub
{
  public class MuriHubStimulusView : GeneralTaskView, ITaskTrialFeedback
  {
    private CoreTimer _sequenceTimer;
    private CoreTimer _delayTimer;
    private MuriHubStimulusViewElements _elements => Elements as MuriHubStimulusViewElements;
    private MuriHubStimulusViewConfig _config => Config as MuriHubStimulusViewConfig;
    /// <summary>
    /// Set when feedback starts, so that the next HideStims call returns without hiding anything
    /// and clears the flag.
    /// </summary>
    private bool _skipNextHide;
    private Action<ITaskTrialFeedback> _feedbackDone;
    private Action<ITaskTrialFeedback> _timeoutFeedbackDone;

    protected override bool DoPresent()
    {
      Debug.Log("[MuriHubStimulusView] DoPresent\n");
      _elements.container.gameObject.SetActive(true);
      CancelDelayTimer();
      StartPresentationSequence();
      return false;
    }

    protected override bool DoDismiss()
    {
      _elements.container.gameObject.SetActive(false);
      return false;
    }

    private async UniTaskVoid StartPresentationSequence()
    {
      ShowX( false);
      await ShowStims();
      ShowX( true);
      _elements.stimA.x.color = Color.black;
    }

    private async UniTask<bool> ShowStims()
    {
      Debug.Log("ShowStims>>>\n");
      _elements.stimA.container.gameObject.SetActive(true);
      _elements.stimA.image.gameObject.SetActive(true);
      _elements.stimA.outline.gameObject.SetActive(true);
      _elements.stimA.image.sprite = _config.itemConfig.image;
      _elements.stimA.outline.color = _config.itemConfig.outlineColor;
      // With a stimDisplayTime of 2, the probe stays visible for two seconds before HideStims
      // runs.
      await DelayTimer().StartDelay(_config.itemConfig.stimDisplayTime);
      Debug.Log("should have cancelled?\n");
      HideStims();
      return true;
    }

    private void HideStims()
    {
      if (_skipNextHide) { _skipNextHide = false; return; }
      _skipNextHide = false;
      _elements.stimA.image?.gameObject.SetActive(false);
      _elements.stimA.outline?.gameObject.SetActive(false);
    }

    private void ShowX( bool show)
    {
      _elements.stimA.x.gameObject.SetActive(show);
    }

    /// <summary>
    /// Reuses one timer for every delay and cancels whatever delay it was running, so only the
    /// latest delay is live.
    /// </summary>
    private CoreTimer DelayTimer()
    {
      _delayTimer?.Cancel();
      if (_delayTimer == null) { _delayTimer = new CoreTimer(); }
      return _delayTimer;
    }

    private void CancelDelayTimer() { _delayTimer?.Cancel(); }

    public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
    {
      Debug.Log("present feedback\n");
      _skipNextHide = true;
      _feedbackDone = done;
      CancelDelayTimer();
      var feedbackProperties = properties as MuriHubFeedbackProperties;
      // Expects MuriHubFeedbackProperties, since the as cast gives null for any other type.
      if (feedbackProperties.isTimeout)
      {
        DoTimeoutFeedback(feedbackProperties);
        return;
      }
      DoNormalFeedback(feedbackProperties);
    }

    private void DoNormalFeedback(MuriHubFeedbackProperties feedbackProperties)
    {
      HideStims();
      ShowX( false);
      FeedbackDone();
    }

    private async UniTaskVoid DoTimeoutFeedback(MuriHubFeedbackProperties feedbackProperties)
    {
      HideStims();
      ShowX( true);
      _elements.stimA.x.color = Color.red;
      // Keeps the red x visible for half a second before reporting that feedback is done.
      await DelayTimer().StartDelay(0.5f);
      FeedbackDone();
    }

    private void FeedbackDone()
    {
      // Cleared before invoking, so each stored callback runs at most once.
      Action<ITaskTrialFeedback> done = _feedbackDone;
      _feedbackDone = null;
      if (done == null) { return; }
      done(this);
    }
  }
}
