using UnityEngine;
using UnityEngine.UI;

namespace EFMat
{
  /// <summary>
  /// The marks a practice trial's feedback shows: correct or incorrect.
  /// </summary>
  public class EFMatPracticeFeedbackViewElements : MonoBehaviour
  {
    public Transform container;
    public Image correct;
    public Image incorrect;
  }
}
