/*
 * Exposes what interpreting a JSON task configuration yields: header info, logging settings,
 * separate feedback settings for practice and assessment, per-version data and a practice folder
 * name.
 */
using System.Collections.Generic;
using LightJson;
using SimpleStimulusResponse.Task.Logging;
using SimpleStimulusResponse.Task.Feedback.Config;

namespace SimpleStimulusResponse.Task.DataSource.JsonInterpretation
{
    public interface ISimpleStimulusResponseTaskConfigJsonInterpreterResult
    {
        SimpleStimulusResponseTaskJsonHeaderInfo TaskJsonHeaderInfo { get; }
        SimpleStimulusResponseTaskLoggingConfig LoggingConfig { get; }
        SimpleStimulusResponseTaskFeedbackConfig PracticeFeedbackConfig { get; }
        SimpleStimulusResponseTaskFeedbackConfig AssessmentFeedbackConfig { get; }
        /// <summary>
        /// Keys are version strings, and each value is the LightJson object holding that version's
        /// data.
        /// </summary>
        Dictionary<string, JsonObject> VersionToData { get; }
        string PracticeFolderName { get; }
    }
}
