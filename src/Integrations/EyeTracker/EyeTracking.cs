namespace Integrations.EyeTracker
{
    /// <summary>
    /// The eye tracker as scripts name it (registered by PartScriptingRegistrar); the program's
    /// scripts call none of its members yet.
    /// </summary>
    public static class EyeTracking
    {
    }
}
