/*
 * Lets a caller resume a presentation sequence that was paused.
 */
namespace EFMatCorsi
{
  public interface IResumablePresentationSequence
  {
    void ResumePresentSequence();
  }
}
