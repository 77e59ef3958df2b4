using TaskPattern;
using UnityEngine;
using UnityEngine.UI;

namespace EFMat
{
  /// <summary>
  /// The base of the mock trials the EFMat tutorials act out: a trial drawn on its own elements,
  /// not played. Its continue button reports the view to its ViewEventHandler, the activity view
  /// that shows it.
  /// </summary>
  public class EFMatMockTrialView : GeneralTaskView
  {
    private EFMatMockTrialViewElements _elements => Elements as EFMatMockTrialViewElements;

    protected Button ContinueButton => _elements.continueButton;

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

    protected override void RemoveListeners()
    {
      ContinueButton?.onClick.RemoveAllListeners();
    }

    protected void TappedContinue()
    {
      ViewEventHandler?.Invoke(this);
    }

    /// <summary>
    /// Draws the trial as it stands before the tutorial's sequences act on it.
    /// </summary>
    public virtual void ShowDefaultTrial() { }
  }

  public class EFMatMockTrialViewConfig : ITaskViewConfig { }

  public class EFMatMockTrialViewElements : MonoBehaviour, ITaskViewElements
  {
    public Transform container;
    public Button continueButton;
  }
}
