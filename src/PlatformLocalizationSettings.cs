using System;
using System.Collections.Generic;

/// <summary>
/// The platform's language: the string table of the chosen language, and the event raised when
/// it changes. No string table ships, so the table is empty and the texts show in English.
/// </summary>
public static class PlatformLocalizationSettings
{
    public static event Action OnLocalizationUpdated;

    internal static Dictionary<string, string> Strings { get; } = new Dictionary<string, string>();
}
