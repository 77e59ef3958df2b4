namespace Integrations.EyeTracker
{
    /// <summary>
    /// The eye tracking class that PartScriptingRegistrar offers to scripts under the name
    /// "EyeTracking".
    /// </summary>
    public static class EyeTracking
    {
    }
}
