/*
 * Runs over a list of batteries: Configure sets it up, and Previous, Current and Next return
 * batteries. Count, Reset and IsDone track progress, Update takes a result, and LoadNext reports
 * back through a callback.
 */
using System;
using System.Collections.Generic;

namespace EFMat
{

  public interface IEFMatMLBatteryRunner
  {
    List<IEFMatMLBattery> Batteries();
    IEFMatMLBatteryRunner Configure(IEFMatMLBatteryRunnerConfig config);
    bool IsDone();
    int Count();
    void Reset();
    IEFMatMLBattery Previous();
    IEFMatMLBattery Current();
    IEFMatMLBattery Next();
    void Update(IEFMatMLBatteryResult result);
    void LoadNext(Action<IEFMatMLBatteryRunner> loadDone);
  }
}
