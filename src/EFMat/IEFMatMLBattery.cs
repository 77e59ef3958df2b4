/*
 * Pairs a settable battery config with a settable battery result.
 */
namespace EFMat
{
  public interface IEFMatMLBattery
  {
    IEFMatMLBatteryConfig Config { get;set; }
    IEFMatMLBatteryResult Result { get;set; }
  }
}
