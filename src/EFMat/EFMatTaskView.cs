using TaskPattern;
using UnityEngine;

namespace EFMat
{
  /// <summary>
  /// The frame of an EFMat task, shown from its first trial to its end, with the splash of a
  /// remedial round hidden until the round shows it.
  /// </summary>
  public class EFMatTaskView : GeneralTaskView
  {
    public EFMatTaskViewElements GetElements => Elements as EFMatTaskViewElements;

    protected override bool DoPresent()
    {
      GetElements.container.gameObject.SetActive(true);
      GetElements.remedialSplashViewElements.container.gameObject.SetActive(false);
      return false;
    }

    protected override bool DoDismiss()
    {
      GetElements.container.gameObject.SetActive(false);
      return false;
    }
  }

  public class EFMatTaskViewElements : MonoBehaviour, ITaskViewElements
  {
    public Transform container;
    public EFMatRemedialSplashViewElements remedialSplashViewElements;
  }
}
