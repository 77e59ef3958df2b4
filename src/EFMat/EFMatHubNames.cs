using UnityEngine;

namespace EFMat
{
  /// <summary>
  /// The EFMat hub's names that its delegates and battery runner take. No hub runs in this
  /// build: nothing makes an island view or a battery runner, so these carry no members.
  /// </summary>
  public class EFMatTaskIslandView : MonoBehaviour
  {
  }

  public interface IEFMatMLBatteryConfig
  {
  }

  public interface IEFMatMLBatteryResult
  {
  }

  public interface IEFMatMLBatteryRunnerConfig
  {
  }
}
