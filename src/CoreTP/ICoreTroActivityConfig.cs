/*
 * Activity continue settings: wait for the user, an auto-continue duration, and whether
 * auto-continue cancels the wait.
 */
namespace CoreTP
{
	public interface ICoreTroActivityConfig
	{
		bool WaitForUser { get; set; }
		float AutoContinueDuration { get; set; }
        bool AutoContinueCancelsWaitForUser { get; set; }
	}
}
