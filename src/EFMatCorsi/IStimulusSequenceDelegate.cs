/*
 * Notified when a sequence presents an item, and receives that sequence.
 */
namespace EFMatCorsi
{
  public interface IStimulusSequenceDelegate
  {
    void PresentedSequenceItem(IResumablePresentationSequence sender);
  }
}
