/*
 * The mock-trial tutorial: an activity that shows a mock trial under an info screen. A task runs
 * it as its intro through a MockTrialActivityProvider, which makes the activity; the activity
 * makes its view and takes the mock trial view from the config's MockTrialProvider. The view
 * presents the mock trial and the info screen; the info screen's done button is handed the
 * action that SetInfoDoneAction gives it, which starts the keyframed sequences. Their events
 * act on the mock trial; an "nfo-<key>" event shows the bubble with the message of its key.
 */
using System;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace EFMat
{
  public class MockTrialActivityConfig : EFMatTroActivityConfig
  {
    public MockTrialInfoViewConfig infoViewConfig;
    public MockTrialProvider mockTrialProvider;
    public ITaskViewElements mockTrialViewElements;
  }

  public class MockTrialActivity : EFMatTroActivity
  {
    protected new MockTrialActivityConfig _config => base._config as MockTrialActivityConfig;

    protected EFMatMockTrialView MockTrialView()
    {
      return _config.mockTrialProvider.MockTrialView(_config.mockTrialViewElements);
    }
  }

  /// <summary>
  /// A task's intro that runs the mock-trial activity CreateActivity makes, with its config.
  /// </summary>
  public class MockTrialActivityProvider : ITaskActivity
  {
    private ITaskActivityConfig _config;

    public MockTrialActivity Activity { get; protected set; }

    protected virtual void CreateActivity() { }

    public ITaskActivity Configure(ITaskActivityConfig config)
    {
      _config = config;
      return this;
    }

    public void Begin(Action<ITaskActivity> done)
    {
      CreateActivity();
      Activity.Configure(_config);
      Activity.Begin(_ => done?.Invoke(this));
    }
  }

  /// <summary>
  /// Makes the mock trial view, which CreateView sets, and gives it its elements.
  /// </summary>
  public class MockTrialProvider
  {
    public EFMatMockTrialView View { get; protected set; }

    protected virtual void CreateView() { }

    public EFMatMockTrialView MockTrialView(ITaskViewElements elements)
    {
      CreateView();
      View.SetElements(elements);
      return View;
    }
  }

  public class MockTrialActivityView : EFMatTutorialActivityView
  {
    private MockTrialActivityViewElements _elements => Elements as MockTrialActivityViewElements;
    private MockTrialActivityViewConfig _config => Config as MockTrialActivityViewConfig;

    public EFMatMockTrialView MockTrialView { get; private set; }
    protected MockTrialInfoView InfoView { get; private set; }

    public MockTrialActivityView SetMockTrialView(EFMatMockTrialView mockTrialView)
    {
      MockTrialView = mockTrialView;
      return this;
    }

    protected override bool DoPresent()
    {
      base.DoPresent();
      MockTrialView.ViewEventHandler = _ => OnMockTrialDone();
      MockTrialView.Present();
      InfoView ??= new MockTrialInfoView();
      InfoView.SetElements(_elements.infoViewElements);
      InfoView.SetConfig(_config?.infoViewConfig);
      SetInfoDoneAction();
      InfoView.Present();
      return false;
    }

    protected override bool DoDismiss()
    {
      InfoView.Dismiss();
      MockTrialView.Dismiss();
      _elements.bubble.gameObject.SetActive(false);
      return base.DoDismiss();
    }

    protected virtual void SetInfoDoneAction()
    {
      InfoView.SetDoneAction(PlayInfoOutSequence);
    }

    protected void PlayInfoOutSequence()
    {
      InfoView.Dismiss();
    }

    protected virtual void OnMockTrialDone() { }

    /// <summary>
    /// Shows the bubble for an "nfo-&lt;key&gt;" event and says whether the event was one.
    /// </summary>
    protected bool ShowNFOBubble(string eventName)
    {
      if (!eventName.StartsWith("nfo-"))
      {
        return false;
      }
      _elements.bubble.text = BubbleMessageWithKey(eventName.Substring(4));
      _elements.bubble.gameObject.SetActive(true);
      return true;
    }

    protected virtual string BubbleMessageWithKey(string key)
    {
      return key;
    }
  }

  public class MockTrialActivityViewConfig : ITaskViewConfig
  {
    public bool autoContinueAfterSequences;
    public bool waitForUserToContinue;
    public MockTrialInfoViewConfig infoViewConfig;
  }

  public class MockTrialActivityViewElements : EFMatTutorialViewElements
  {
    public MockTrialInfoViewElements infoViewElements;
    public TMP_Text bubble;
  }

  /// <summary>
  /// The info screen over a mock trial, until its done button is tapped.
  /// </summary>
  public class MockTrialInfoView : GeneralTaskView
  {
    private Action _done;
    private MockTrialInfoViewElements _elements => Elements as MockTrialInfoViewElements;

    public void SetDoneAction(Action done)
    {
      _done = done;
    }

    protected override void AddListeners()
    {
      _elements.doneButton.onClick.AddListener(() => _done?.Invoke());
    }

    protected override void RemoveListeners()
    {
      _elements.doneButton.onClick.RemoveAllListeners();
    }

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
  }

  public class MockTrialInfoViewConfig : ITaskViewConfig { }

  public class MockTrialInfoViewElements : MonoBehaviour, ITaskViewElements
  {
    public Transform container;
    public Button doneButton;
  }
}
