/*
 * Settable duration and delay pair that describes the timing of one transition.
 */
namespace ActivityUx
{
	public interface ITransitionProperties {
	
		float duration
		{
			get;
			set;
		}

		float delay
		{
			get;
			set;
		}
	}
}
