using System;
using BGC.Scripting;
using Stimuli;

namespace EFMat
{
  /// <summary>
  /// The controller of a standalone EFMat stage, whose panel runs it as NumberLineController's
  /// runs its engine: Begin runs the EFMat controller CreateController makes, configured from the
  /// stage, and End reports once it is done, only once.
  /// </summary>
  public abstract class EFMatStandaloneController
  {
    private Action _controllerDone;

    public void Begin(Action controllerDone)
    {
      _controllerDone = controllerDone;
      CreateController().Begin(_ => End());
    }

    public void End()
    {
      _controllerDone?.Invoke();
      _controllerDone = null;
    }

    protected abstract EFMatGeneralTaskController CreateController();

    protected static EFMatLoggingMeta LoggingMeta(GeneralBatteryStageInfo stageInfo, GlobalRuntimeContext scriptContext, bool includeFeedbackTimeInReactionTime)
    {
      return new EFMatLoggingMeta
      {
        serializedBatteryStageInfo = stageInfo.Serialize(),
        serializedScriptingContext = scriptContext.Serialize(),
        includeFeedbackTimeInReactionTime = includeFeedbackTimeInReactionTime
      };
    }
  }
}
