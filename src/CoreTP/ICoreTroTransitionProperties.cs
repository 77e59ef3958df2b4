/*
 * Transition timing: settable duration and delay, both floats.
 */
namespace CoreTP
{
	public interface ICoreTroTransitionProperties
	{
		float Duration { get; set; }
		float Delay { get; set; }
	}
}
