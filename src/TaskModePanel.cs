using BGC.UI.Panels;

/// <summary>
/// The panel of the scene whose stage a bootstrapper runs. Its quit, once confirmed, aborts the
/// battery.
/// </summary>
public class TaskModePanel : ModePanel
{
    public override void FocusAcquired()
    {
    }

    public override void FocusLost()
    {
    }

    public virtual void OnConfirmedQuit()
    {
        BatteryManager.AbortBattery(true);
    }
}
