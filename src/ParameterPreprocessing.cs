/// <summary>
/// The helpers that ParameterExtensions and SessionLog import with using static. Neither calls one.
/// </summary>
public static class ParameterPreprocessing { }
