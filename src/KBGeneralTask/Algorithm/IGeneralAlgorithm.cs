/*
 * Initialize returns an algorithm for chaining; SetResult feeds results in, and GetValue and
 * GetPropertiesAsValue read values out.
 */
namespace KBGeneralTask.Algorithm
{
  public interface IGeneralAlgorithm
  {
    IGeneralAlgorithm Initialize(IGeneralAlgorithmConfig config);
    bool IsDone();
    void SetResult(IGeneralAlgorithmResult result);
    IGeneralAlgorithmValue GetValue();
    IGeneralAlgorithmValue GetPropertiesAsValue();
  }
}
