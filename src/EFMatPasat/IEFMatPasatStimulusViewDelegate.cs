/*
 * Asks the owner of the view to respond automatically on the first trial.
 */
namespace EFMatPasat
{
  public interface IEFMatPasatStimulusViewDelegate
  {
    void AutoRespondForFirstTrial();
  }
}
