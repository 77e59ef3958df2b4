using System;
using System.Linq;
using System.Reflection;
using BGC.Scripting;
using BGC.Study;
using BGC.UI.Panels;
using BGC.Utility;
using Stimuli;
using UnityEngine;

/// <summary>
/// Runs a battery: its stages in order, each begun on its panel with BeginTask(stageInfo,
/// scriptContext), after the sound level dialog when the battery requires maximum volume and the
/// volume is below it. A panel ends its stage with AdvanceBatteryStage, or the battery with
/// AbortBattery.
/// </summary>
public static class BatteryManager
{
    private static BatteryFile _battery;
    private static Func<GeneralBatteryStageInfo, MonoBehaviour> _panelFor;
    private static GlobalRuntimeContext _scriptContext;
    private static SessionLog _sessionLog;
    private static MonoBehaviour _panel;
    private static int _stageIndex;
    private static int _batteryNumber;

    public static bool IsRunningBattery => _battery != null;

    /// <summary>
    /// The running battery's name on this machine, which keys the files cached for it.
    /// </summary>
    public static string LocalId { get; private set; } = "";

    /// <summary>
    /// Whether the last battery to end was aborted.
    /// </summary>
    public static bool WasAborted { get; private set; }

    public static bool HasConfiguration<T>() where T : IBatteryStageConfiguration =>
        IsRunningBattery && _battery.configurations.OfType<T>().Any();

    public static T GetConfiguration<T>() where T : IBatteryStageConfiguration =>
        _battery.configurations.OfType<T>().First();

    /// <summary>
    /// Begins a battery. panelFor makes the panel that runs a stage, or returns null when none
    /// can, which aborts the battery. The scene's soundLevelDialog is shown first if it should be.
    /// </summary>
    public static void BeginBattery(
        string name,
        BatteryFile battery,
        SoundLevelDialog soundLevelDialog,
        Func<GeneralBatteryStageInfo, MonoBehaviour> panelFor)
    {
        _battery = battery;
        _panelFor = panelFor;
        _scriptContext = new GlobalRuntimeContext();
        _stageIndex = -1;
        LocalId = name;
        WasAborted = false;
        _sessionLog = new SessionLog();
        LogManager.BeginBattery(name, _sessionLog.LogSummary);
        _sessionLog.LogBattery(name, ++_batteryNumber, false);

        if (SoundLevelDialog.ShouldShow)
        {
            Focus(soundLevelDialog);
            soundLevelDialog.Show();
        }
        else
        {
            AdvanceBatteryStage();
        }
    }

    /// <summary>
    /// Ends the current stage and begins the next, or ends the battery after its last stage. A
    /// panel run outside a battery has no stage to end.
    /// </summary>
    public static void AdvanceBatteryStage()
    {
        if (!IsRunningBattery)
        {
            return;
        }
        Unfocus();
        if (++_stageIndex == _battery.stages.Count)
        {
            End(false);
            return;
        }

        GeneralBatteryStageInfo stageInfo = _battery.stages[_stageIndex];
        Debug.Log($"Stage {_stageIndex + 1} of {_battery.stages.Count}: {stageInfo.DisplayStageTypeText} \"{stageInfo.DisplayName}\"");
        MonoBehaviour panel = _panelFor(stageInfo);
        if (panel == null)
        {
            AbortBattery(false);
            return;
        }

        Focus(panel);
        try
        {
            // A panel may add a BeginTask for its own stage type beside the base one: the most
            // specific overload that takes the stage runs it.
            panel.GetType().GetMethods()
                .Where(m => m.Name == "BeginTask" && m.GetParameters().Length == 2 &&
                            m.GetParameters()[0].ParameterType.IsInstanceOfType(stageInfo))
                .OrderByDescending(m => Depth(m.GetParameters()[0].ParameterType))
                .First()
                .Invoke(panel, new object[] { stageInfo, _scriptContext });
        }
        catch (TargetInvocationException e)
        {
            Debug.LogException(e.InnerException);
            AbortBattery(false);
        }
    }

    private static int Depth(Type type) => type == null ? 0 : 1 + Depth(type.BaseType);

    /// <summary>
    /// Ends the battery before its last stage: after the user confirmed quitting it, or when a
    /// stage could not run.
    /// </summary>
    public static void AbortBattery(bool confirmedQuit)
    {
        if (!IsRunningBattery)
        {
            return;
        }
        Unfocus();
        _sessionLog.LogAbort(ProtocolManager.ElementNumber,
            $"{(confirmedQuit ? "Quit" : "Failed")} at stage {_stageIndex + 1}");
        End(true);
    }

    private static void End(bool aborted)
    {
        _sessionLog.LogBattery(LocalId, _batteryNumber, true);
        _sessionLog.LogEnd();
        _sessionLog.CloseFile();
        LogManager.EndBattery();
        Debug.Log(aborted ? "The battery was aborted." : "The battery is complete.");
        WasAborted = aborted;
        _battery = null;
    }

    private static void Focus(MonoBehaviour panel)
    {
        _panel = panel;
        panel.gameObject.SetActive(true);
        (panel as ModePanel)?.FocusAcquired();
    }

    private static void Unfocus()
    {
        if (_panel == null)
        {
            return;
        }
        (_panel as ModePanel)?.FocusLost();
        _panel.gameObject.SetActive(false);
        UnityEngine.Object.Destroy(_panel.gameObject);
        _panel = null;
    }
}
