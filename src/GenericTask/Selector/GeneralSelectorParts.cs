/*
 * What a selector is configured with, selects by and gives, each empty: no class implements them
 * yet. The build compiles this file into EFMGenericTask.Selector too.
 */
namespace GenericTask.Selector
{
  public interface IGeneralSelectorConfig { }
  public interface IGeneralSelectorKey { }
  public interface IGeneralSelectorOutput { }
}
