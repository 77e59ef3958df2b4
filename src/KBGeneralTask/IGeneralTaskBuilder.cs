/*
 * Builds a task controller from a builder config in one call.
 */
namespace KBGeneralTask
{
  public interface IGeneralTaskBuilder
  {
    Task.IGeneralTaskController BuildTaskWithConfig(IGeneralTaskBuilderConfig builderConfig);
  }
}
