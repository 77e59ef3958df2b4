/*
 * Collects summaries for the battery currently open and, on EndBattery, writes one record with its
 * start, end, duration and collected summaries, then resets. Static events tell listeners when a
 * battery begins and ends; exceptions thrown by handlers are logged instead of propagated, so
 * logging continues.
 */
using BGC.IO.Logging;
using LightJson;
using System;
using UnityEngine;

using static BGC.Study.ProtocolManager;
using BGC.Utility;

public class SessionSummaryLog
{
    #region Events
    public static event Action<string, int, double> BatteryBegun;
    public static event Action<JsonObject> BatteryEnded;
    #endregion

    #region Private Fields
    readonly JsonLogger logger;

    string currentBatteryName = string.Empty;
    /// <summary>
    /// An empty name and -1 mark that no battery is open.
    /// </summary>
    int currentBatteryNumber = -1;
    double currentBatteryStartTime;
    /// <summary>
    /// BeginBattery does not clear this array, so summaries logged before a battery begins are
    /// written in that battery's record.
    /// </summary>
    JsonArray currentBatterySummaries = new();
    #endregion
    public SessionSummaryLog()
    {
        logger = new JsonLogger.Builder(ApplicationData.Name, ApplicationData.Version, BuildVersionInfo.GetBuildVersion())
            .SetStandardMetadata("SessionSummaryLog")
            .SetSessionNumber(Study.BGCScience.SessionNumber)
            .Build();
    }

    public void CloseFile(bool upload = true)
    {
        logger.CloseFile(upload);
    }

    public void BeginBattery(string batteryName, int batteryNumber)
    {
        currentBatteryName = batteryName;
        currentBatteryNumber = batteryNumber;
        currentBatteryStartTime = Epoch.Time;

        try {
            BatteryBegun?.Invoke(currentBatteryName, currentBatteryNumber, currentBatteryStartTime);
        }  catch (Exception e) {
            Debug.LogError($"Exception in BatteryBegun handler: {e}");
        }
    }

    public void EndBattery()
    {
        double endTime = Epoch.Time;
        // The duration uses Epoch.Time's units; a start of 100.0 and an end of 160.5 give 60.5. If
        // no battery was begun, the start time is 0 and the duration equals the end time.
        double duration = endTime - currentBatteryStartTime;

        JsonObject batterySummary = new()
        {
            { "ElementType", "Battery" },
            { "Element", ElementNumber },
            { "BatteryNumber", currentBatteryNumber },
            { "Battery", currentBatteryName },
            { "StartTime", currentBatteryStartTime },
            { "EndTime", endTime },
            { "Duration", duration },
            { "Summary", currentBatterySummaries }
        };

        logger.WriteJsonObject(batterySummary);

        try {
            BatteryEnded?.Invoke(batterySummary);
        } catch (Exception e) {
            Debug.LogError($"Exception in BatteryEnded handler: {e}");
            }

        // Reset the battery log state
        currentBatteryName = string.Empty;
        currentBatteryNumber = -1;
        currentBatteryStartTime = 0;
        // A fresh array is assigned rather than clearing the old one, which leaves the array
        // already placed in batterySummary and passed to BatteryEnded unchanged.
        currentBatterySummaries = new();
    }

    public void LogSummary(JsonObject summary)
    {
        currentBatterySummaries.Add(summary);
    }
}
