// Stand-in for the program's native plugin calls: the machine's output volume. There is no sound
// device here; the volume is a level that a run sets (the start's input script), full by default.
public static class NativeMethods
{
    /// <summary>The output volume, from 0 (muted) to 1 (maximum).</summary>
    public static float Volume { get; set; } = 1f;

    public static float GetVolume() => Volume;
}
