using LightJson;

namespace EFMat
{
  /// <summary>
  /// What a part's loggers carry beside their trials: the serialized battery stage and script
  /// context, and whether the feedback time counts in the reaction time.
  /// </summary>
  public class EFMatLoggingMeta
  {
    public JsonObject serializedBatteryStageInfo;
    public JsonObject serializedScriptingContext;
    public bool includeFeedbackTimeInReactionTime;
  }
}
