/*
 * Defines the logging metadata that CoreTaskModePanel.SetLoggingMeta attaches to a task part: the
 * serialized battery stage info and the serialized scripting context.
 */
using TaskPattern;
using UnityEngine;

namespace JALVOTIA.Core
{
    public class IPartLoggingMeta : ICoreTaskLoggingMeta
    {
        private LightJson.JsonObject serializedBatteryStageInfo;
        private LightJson.JsonObject serializedScriptingContext;
        public IPartLoggingMeta() { }
    }

    /// <summary>
    /// Logging metadata holding the serialized battery stage info and
    /// scripting context of a task part.
    /// </summary>
    public class PartLoggingMeta: IPartLoggingMeta
    {
        /// <summary>
        /// These public fields are separate from the base class's private fields of the same names.
        /// SetLoggingMeta assigns these ones.
        /// </summary>
        public LightJson.JsonObject serializedBatteryStageInfo;
        public LightJson.JsonObject serializedScriptingContext;
        public bool includeFeedbackTimeInReactionTime;
    }
}
