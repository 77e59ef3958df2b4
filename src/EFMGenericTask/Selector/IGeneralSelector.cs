/*
 * A configurable selector that returns an output for a given key.
 */
namespace EFMGenericTask.Selector
{
  public interface IGeneralSelector
  {
    IGeneralSelector Configure(IGeneralSelectorConfig config);
    IGeneralSelectorOutput SelectWithKey(IGeneralSelectorKey key);
  }
}
