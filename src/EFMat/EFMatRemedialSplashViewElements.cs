using UnityEngine;
using UnityEngine.UI;

namespace EFMat
{
  /// <summary>
  /// The splash shown before a remedial round's first trial; its ready button starts the trial.
  /// </summary>
  public class EFMatRemedialSplashViewElements : MonoBehaviour
  {
    public Transform container;
    public Button readyButton;
  }
}
