/// <summary>
/// The game modes of the gamified tasks.
/// </summary>
public enum GameMode
{
    Span
}

/// <summary>
/// The game mode that is running, and whether its game is paused.
/// </summary>
public static class GameModeManager
{
    public static GameMode GameMode { get; set; }

    /// <summary>
    /// While paused, a game's clock and state machine stand still.
    /// </summary>
    public static bool IsPaused { get; private set; }

    public static void Pause() => IsPaused = true;

    public static void Unpause() => IsPaused = false;
}
