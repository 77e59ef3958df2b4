/*
 * Holds a settable ICoreTaskTros for the task.
 */
namespace CoreTP
{
	public interface ISupportsCoreTaskTros
	{
		ICoreTaskTros TaskTros { get; set; }
	}
}
