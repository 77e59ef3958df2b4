using TaskPattern;

namespace EFMat
{
  /// <summary>
  /// The base of the EFMat tutorials. When it ends it closes its trial log and writes its
  /// summary, as the family's tasks do; a tutorial that logs nothing overrides FinalizeLoggers.
  /// </summary>
  public class EFMatTutorialTask : GeneralTask
  {
    protected override void FinalizeLoggers()
    {
      (TrialLogger as EFMatTrialLogger)?.EndTrialLogger();
      base.FinalizeLoggers();
    }
  }
}
