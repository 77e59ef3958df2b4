/*
 * Activity delegate that also exposes a request to navigate to the next step.
 */
namespace ActivityUx
{
	public interface TestActivity1Delegate : IActivityDelegate
	{
        void NavToNext();
	}
}
