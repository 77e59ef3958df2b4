/*
 * Shows the two answer buttons for a trial and closes the trial's feedback phase. DoPresent shows
 * the container and both buttons and sets their labels from the shared item config. A tap on
 * button A or button B reports index 0 or index 1 through the base class. During feedback both
 * buttons are hidden and the stored done callback is invoked.
 */
using System;
using TaskPattern;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using CoreTP;

namespace MuriHub
{
  public class MuriHubResponseView : GeneralTaskResponseView, ITaskTrialFeedback, IMuriHubResponderSource
  {
    private CoreTimer _delayTimer;
    private Action<ITaskTrialFeedback> _feedbackDone;
    private MuriHubResponseViewElements _elements => Elements as MuriHubResponseViewElements;
    private MuriHubResponseViewConfig _config => Config as MuriHubResponseViewConfig;

    protected override bool DoPresent()
    {
      _elements.container.gameObject.SetActive(true);
      ShowButtons(true);
      _elements.itemA.buttonLabel.text = _config.itemConfig.choiceA;
      _elements.itemB.buttonLabel.text = _config.itemConfig.choiceB;
      return false;
    }

    protected override void AddListeners()
    {
      // Clearing first keeps repeated calls from stacking a second handler on each button.
      RemoveListeners();
      _elements.itemA.button.onClick.AddListener(() => TappedButton(0));
      _elements.itemB.button.onClick.AddListener(() => TappedButton(1));
    }

    protected override void RemoveListeners()
    {
      _elements.itemA.button.onClick.RemoveAllListeners();
      _elements.itemB.button.onClick.RemoveAllListeners();
    }

    private void ShowButtons(bool show)
    {
      _elements.itemA.container.gameObject.SetActive(show);
      _elements.itemB.container.gameObject.SetActive(show);
    }

    protected override void TappedButton(int index)
    {
      Debug.Log(string.Format("[MuriHubResponseView] TappedButton: {0}\n", index));
      base.TappedButton(index);
    }

    public bool IsAStarterExample() { return true; }

    /// <summary>
    /// Cancels any delay still running on the timer before returning it, and creates the timer on
    /// first use.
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
      _feedbackDone = done;

      DoNormalFeedback((MuriHubFeedbackProperties)properties);
    }

    private async UniTaskVoid DoNormalFeedback(MuriHubFeedbackProperties properties)
    {
      ShowButtons( false);
      FeedbackDone();
    }

    private void FeedbackDone()
    {
      // The callback is cleared before it is invoked, so a second call, including one made from
      // inside the callback, does nothing.
      Action<ITaskTrialFeedback> done = _feedbackDone;
      _feedbackDone = null;
      if (done == null) { return; }
      done(this);
    }

  }

}
