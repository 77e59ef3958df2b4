using System;
using UnityEngine;
using UnityEngine.UI;

namespace EFMat
{
  /// <summary>
  /// The quit button of a task part's panel. Tapping it asks for confirmation; confirming hides
  /// the buttons and calls back the panel's confirmed quit, cancelling withdraws the question.
  /// </summary>
  public class QuitPanel : IQuitPanelViewDelegate
  {
    private QuitPanelViewElements _viewElements;
    private Action _confirmedQuit;

    /// <summary>
    /// Shows the quit button when canQuit holds; presenting again replaces the callback.
    /// </summary>
    public void Present(bool canQuit, QuitPanelViewElements viewElements, Action confirmedQuit)
    {
      _viewElements = viewElements;
      _confirmedQuit = confirmedQuit;
      viewElements.quitButton.gameObject.SetActive(canQuit);
      ShowConfirmation(false);
      viewElements.quitButton.onClick.RemoveAllListeners();
      viewElements.quitButton.onClick.AddListener(() => ShowConfirmation(true));
      viewElements.confirmQuitButton.onClick.RemoveAllListeners();
      viewElements.confirmQuitButton.onClick.AddListener(UserClickedQuit);
      viewElements.cancelQuitButton.onClick.RemoveAllListeners();
      viewElements.cancelQuitButton.onClick.AddListener(() => ShowConfirmation(false));
    }

    public void UserClickedQuit()
    {
      ShowConfirmation(false);
      _viewElements.quitButton.gameObject.SetActive(false);
      _confirmedQuit?.Invoke();
    }

    private void ShowConfirmation(bool show)
    {
      _viewElements.confirmQuitButton.gameObject.SetActive(show);
      _viewElements.cancelQuitButton.gameObject.SetActive(show);
    }
  }

  public class QuitPanelViewElements : MonoBehaviour
  {
    public Button quitButton;
    public Button confirmQuitButton;
    public Button cancelQuitButton;
  }
}
