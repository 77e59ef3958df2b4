/*
 * Span response view delegate: reads the stimulus presentation time and turns the stimulus off.
 */
namespace CoreSpan
{
	public interface ICoreSpanResponseViewDelegate
	{
		double GetStimPresentTime();
		void TurnOffStim();
	}
}
