/*
 * Builds a task controller from a builder config in one call.
 */
namespace EFMGeneralTask
{
  public interface IGeneralTaskBuilder
  {
    Task.IGeneralTaskController BuildTaskWithConfig(IGeneralTaskBuilderConfig builderConfig);
  }
}
