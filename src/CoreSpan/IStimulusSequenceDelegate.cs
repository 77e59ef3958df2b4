/*
 * Told when a sequence item has been presented, and given the resumable sender.
 */
namespace CoreSpan
{
	public interface IStimulusSequenceDelegate
	{
		void PresentedSequenceItem( IResumablePresentationSequence sender );
	}
}
