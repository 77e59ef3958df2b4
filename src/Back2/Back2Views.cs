/*
 * The 2-back's views, on the MURI hub's view elements: the task view's container, a probe inside
 * its cue-coloured outline (with the x that follows it), and the non-match and match buttons
 * (itemA answers 0, itemB 1; both read NA where no response is due). The stimulus set is the
 * hub's. The build copies this file into NewBack2, on the new hub's view elements.
 */
using System;
using BGC.Utility;
using MuriHub;
using TaskPattern;
using UnityEngine;

namespace Back2
{
  public class Back2StimulusSet : MuriHubStimulusSet { }

  public class Back2TaskViewConfig : ITaskViewConfig
  {
    public bool includeProgess;
  }

  public class Back2StimulusViewConfig : ITaskViewConfig
  {
    public Back2ItemConfig itemConfig;
  }

  public class Back2ResponseViewConfig : ITaskViewConfig
  {
    public Back2ItemConfig itemConfig;
  }

  /// <summary>
  /// The hub's task view: it shows and hides the container around the trials.
  /// </summary>
  public class Back2TaskView : MuriHubTaskView { }

  /// <summary>
  /// Shows the probe inside its cue-coloured outline for the item's display time, then a black x.
  /// Feedback ends the probe; a timeout shows the x in red for half a second before it is done.
  /// </summary>
  public class Back2StimulusView : GeneralTaskView, ITaskTrialFeedback
  {
    /// <summary>
    /// Counts the probes shown, so that the end of an earlier probe's display is ignored.
    /// </summary>
    private int _shown;
    private MuriHubStimulusItemViewElements _stim => (Elements as MuriHubStimulusViewElements).stimA;
    private Back2StimulusViewConfig _config => Config as Back2StimulusViewConfig;

    protected override bool DoPresent()
    {
      (Elements as MuriHubStimulusViewElements).container.gameObject.SetActive(true);
      _stim.container.gameObject.SetActive(true);
      _stim.image.sprite = _config.itemConfig.image;
      _stim.outline.color = _config.itemConfig.outlineColor;
      ShowProbe(true);
      int shown = ++_shown;
      RunAfterDelay(_config.itemConfig.stimDisplayTime, () =>
      {
        if (shown == _shown) { ShowProbe(false); }
      }).Forget();
      return false;
    }

    protected override bool DoDismiss()
    {
      (Elements as MuriHubStimulusViewElements).container.gameObject.SetActive(false);
      return false;
    }

    /// <summary>
    /// The probe and its outline, or else the black x.
    /// </summary>
    private void ShowProbe(bool show)
    {
      _stim.image.gameObject.SetActive(show);
      _stim.outline.gameObject.SetActive(show);
      _stim.x.gameObject.SetActive(!show);
      _stim.x.color = Color.black;
    }

    public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
    {
      _shown++;
      ShowProbe(false);
      if (!(properties as Back2FeedbackProperties).isTimeout)
      {
        _stim.x.gameObject.SetActive(false);
        done?.Invoke(this);
        return;
      }
      _stim.x.color = Color.red;
      RunAfterDelay(0.5f, () => done?.Invoke(this)).Forget();
    }
  }

  /// <summary>
  /// The two answer buttons, labelled from the item. The responder never times out, so the view
  /// ends a window left unanswered for the item's timeout: it reports no button (-1), which the
  /// task marks as timed out.
  /// </summary>
  public class Back2ResponseView : GeneralTaskResponseView, ITaskTrialFeedback, IBack2ResponderSource
  {
    /// <summary>
    /// Counts the response windows, so that the timeout of an answered window is ignored.
    /// </summary>
    private int _window;
    private double _responseStartTime;
    private double _responseTime;
    private MuriHubResponseViewElements _elements => Elements as MuriHubResponseViewElements;
    private Back2ResponseViewConfig _config => Config as Back2ResponseViewConfig;

    protected override bool DoPresent()
    {
      _elements.container.gameObject.SetActive(true);
      ShowButtons(true);
      _elements.itemA.buttonLabel.text = _config.itemConfig.choiceA;
      _elements.itemB.buttonLabel.text = _config.itemConfig.choiceB;
      return false;
    }

    protected override bool DoDismiss()
    {
      _elements.container.gameObject.SetActive(false);
      return false;
    }

    protected override void AddListeners()
    {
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

    public override void ResponderFinishedStartup()
    {
      _responseStartTime = Epoch.Time;
      _responseTime = -1;
      int window = ++_window;
      RunAfterDelay(GetTimeoutDuration(), () =>
      {
        if (window == _window) { ResponseDone(); }
      }).Forget();
    }

    protected override void TappedButton(int index)
    {
      _window++;
      _responseTime = Epoch.Time;
      base.TappedButton(index);
    }

    public bool IsAStarterExample() { return true; }

    public double GetResponseTime() { return _responseTime; }

    public double GetResponseStartTime() { return _responseStartTime; }

    public float GetTimeoutDuration() { return _config.itemConfig.responseTimeOutTime; }

    public void PresentTrialFeedback(ITaskTrialFeedbackProperties properties, Action<ITaskTrialFeedback> done)
    {
      ShowButtons(false);
      done?.Invoke(this);
    }
  }
}
