/*
 * Writes one JSON record per session event to a session log and forwards battery boundaries and
 * summaries to a companion SessionSummaryLog. Both logs are stamped with the current session
 * number when constructed and are closed together. Most records take the element number from
 * ProtocolManager's ElementNumber; abort and resume records take the index passed in.
 */
using BGC.IO.Logging;

using static ParameterPreprocessing;
using BGC.Study;
using static BGC.Study.ProtocolManager;
using LightJson;

using BGC.Utility;


public class SessionLog
{
    readonly JsonLogger logger;
    readonly SessionSummaryLog summaryLogger;

    public SessionLog()
    {
        logger = new JsonLogger.Builder(ApplicationData.Name, ApplicationData.Version, BuildVersionInfo.GetBuildVersion())
            .SetStandardMetadata("SessionLog")
            .SetSessionNumber(Study.BGCScience.SessionNumber)
            .Build();

        summaryLogger = new SessionSummaryLog();
    }


    /// <summary>
    /// The upload flag goes to both files, so they are uploaded or kept together.
    /// </summary>
    public void CloseFile(bool upload = true)
    {
        logger.CloseFile(upload);
        summaryLogger.CloseFile(upload);
    }


    /// <summary>
    /// finished=false opens a battery in the summary log and finished=true closes it, so calls must
    /// pair start then end. An end without a start produces a summary with an empty name and number
    /// -1.
    /// </summary>
    public void LogBattery(string batteryName, int batteryNumber, bool finished)
    {
        logger.WriteJsonObject(new JsonObject() {
            { "ElementType", "Battery" },
            { "Element", ElementNumber },
            { "BatteryNumber", batteryNumber },
            { "Battery", batteryName },
            { "End", finished },
            { "Time", Epoch.Time }
        });

        if (!finished)
        {
            summaryLogger.BeginBattery(batteryName, batteryNumber);
        }
        else
        {
            summaryLogger.EndBattery();
        }
    }

    public void LogScript()
    {
        LogCommon("Script");
    }

    public void LogMessage()
    {
        LogCommon("Message");
    }

    public void LogEnd()
    {
        LogCommon("End");
    }

    public void LogAbort(int elementIndex, string reason)
    {
        logger.WriteJsonObject(new JsonObject() {
            { "ElementType", "Abort"},
            { "Element", elementIndex},
            { "Reason", reason},
            { "Time", Epoch.Time }
        });
    }

    public void LogResume(int elementIndex)
    {
        logger.WriteJsonObject(new JsonObject() {
            { "ElementType", "Resume"},
            { "Element", elementIndex},
            { "Time", Epoch.Time }
        });
    }

    /// <summary>
    /// The summary joins whichever battery is open in the summary log and is written only when that
    /// battery ends.
    /// </summary>
    public void LogSummary(JsonObject summary)
    {
        summaryLogger.LogSummary(summary);
    }


    void LogCommon(string elementType)
    {
        logger.WriteJsonObject(new JsonObject() {
            { "ElementType", elementType },
            { "Element", ElementNumber },
            { "Time", Epoch.Time }
        });
    }
}
