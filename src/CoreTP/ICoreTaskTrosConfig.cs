namespace CoreTP
{
	/// <summary>
	/// The settings of a task's tros, such as the tutorial screens they show.
	/// </summary>
	public interface ICoreTaskTrosConfig
	{
	}
}
