/// <summary>
/// Tells the eye tracker whether a blink counts as looking away from the target.
/// </summary>
public interface IBlinkProcessingDelegate
{
    /// <summary>
    /// True when off-target time should not run while the eyes are closed.
    /// </summary>
    bool ShouldIgnoreBlinks();
}
