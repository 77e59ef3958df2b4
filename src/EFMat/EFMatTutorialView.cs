/*
 * The views of the EFMat tutorials. Play plays the keyframed sequences of the view elements one
 * after another, each announced to WillRunSequence first; when the last has played, the view is
 * done at once, after the auto-continue delay of its config, or when the continue button is
 * tapped. Done, the view reports itself to its ViewEventHandler, the activity that runs it. The
 * activity view also takes its sequences' events, each handled at once unless a subclass waits.
 */
using System;
using TaskPattern;
using ZENTANOR;

namespace EFMat
{
  public class EFMatTutorialView : GeneralTaskView
  {
    private EFMatTutorialViewElements _tutorialElements => Elements as EFMatTutorialViewElements;
    private EFMatTroActivityViewConfig _troConfig => Config as EFMatTroActivityViewConfig;

    protected override bool DoPresent()
    {
      _tutorialElements.container.gameObject.SetActive(true);
      return false;
    }

    protected override bool DoDismiss()
    {
      CancelCoroutines();
      _tutorialElements.continueButton.onClick.RemoveAllListeners();
      _tutorialElements.continueButton.gameObject.SetActive(false);
      _tutorialElements.container.gameObject.SetActive(false);
      return false;
    }

    public virtual void Play()
    {
      StartSequences();
    }

    protected virtual void StartSequences()
    {
      PlaySequences();
    }

    protected void PlaySequences()
    {
      _tutorialElements.continueButton.gameObject.SetActive(false);
      PlaySequence(0);
    }

    private void PlaySequence(int index)
    {
      if (index >= _tutorialElements.sequences.Count)
      {
        DoPlaySequencesDone();
        return;
      }
      TKeyframeSequence sequence = _tutorialElements.sequences[index];
      WillRunSequence(sequence);
      sequence.Play(_ => PlaySequence(index + 1));
    }

    public virtual void WillRunSequence(TKeyframeSequence sequence) { }

    protected virtual void DoPlaySequencesDone()
    {
      if (_troConfig != null && _troConfig.autoContinueAfterDelay)
      {
        RunAfterDelay(_troConfig.autoContinueDelayDuration, ViewDone).Forget();
        return;
      }
      _tutorialElements.continueButton.onClick.RemoveAllListeners();
      _tutorialElements.continueButton.onClick.AddListener(ViewDone);
      _tutorialElements.continueButton.gameObject.SetActive(true);
    }

    protected void ViewDone()
    {
      ViewEventHandler?.Invoke(this);
    }
  }

  public class EFMatTutorialActivityView : EFMatTutorialView, ITKeyframeSequenceEventDelegate
  {
    protected TKeyframeSequenceEventNode _eventNode;
    protected Action<TKeyframeSequenceEventNode> _eventHandled;

    public override void WillRunSequence(TKeyframeSequence sequence)
    {
      sequence.sequenceEventDelegate = this;
    }

    public virtual void SequenceEvent(TKeyframeSequence sequence, TKeyframeSequenceEventNode node, Action<TKeyframeSequenceEventNode> eventHandled)
    {
      _eventNode = node;
      _eventHandled = eventHandled;
      SequenceEventDone();
    }

    protected virtual void SequenceEventDone()
    {
      _eventHandled?.Invoke(_eventNode);
    }
  }

  /// <summary>
  /// The tutorial view of a task's own screens.
  /// </summary>
  public class EFMatTaskTutorialView : EFMatTutorialView { }

  /// <summary>
  /// Whether a tutorial view ends by itself, and how long after its sequences.
  /// </summary>
  public class EFMatTroActivityViewConfig : ITaskViewConfig
  {
    public bool autoContinueAfterDelay;
    public float autoContinueDelayDuration;
  }
}
