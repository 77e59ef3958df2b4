namespace EFMat
{
  // IEFMatTutorialControllerViewDelegate is a delegate for the 
  // EFMatTutorialControllerView
  public interface IEFMatTutorialControllerViewDelegate {
    // Called when the person clicks the start button to go onto the actual task.
    void StartTutorial();
  }
}
