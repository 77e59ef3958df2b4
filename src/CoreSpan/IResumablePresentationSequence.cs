/*
 * A presentation sequence that can be told to resume.
 */
namespace CoreSpan
{
	public interface IResumablePresentationSequence
	{
		void ResumePresentSequence();
	}
}
