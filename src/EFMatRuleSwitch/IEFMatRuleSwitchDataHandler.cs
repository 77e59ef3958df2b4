/*
 * HandleData takes a filename with its raw bytes; Completed takes no arguments.
 */
namespace EFMatRuleSwitch
{
  public interface IEFMatRuleSwitchDataHandler
  {
    void HandleData(string filename, byte[] data);
    void Completed();
  }
}
