namespace EFMat
{
  // IEFMatPracticeControllerViewDelegate is a delegate for the 
  // EFMatPracticeControllerView.
  public interface IEFMatPracticeControllerViewDelegate
  {
    // Called when this is a practice trial and the user passes practice and 
    // selects continue.
    void ContinueFromPractice();
    // Called when this is a remedial (practice) trial but the user selects 
    // continue to try again.
    void ContinueFromRemedial();
    // Called when the person clicks the skip tutorial button on to go onto a segue task/battery.
    void ContinueFromSegue();
  }
}
