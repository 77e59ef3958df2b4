namespace ActivityUx
{
	/// <summary>
	/// Receives what an activity reports to the one that runs it.
	/// </summary>
	public interface IActivityDelegate
	{
	}
}
