/// <summary>
/// Looks up a screen's texts by key, under its selector, in the platform's string table.
/// </summary>
public class PlatformStringInLineLocalizable : IPlatformLocalizable
{
    public PlatformStringInLineLocalizable() : this("", "", true)
    {
    }

    /// <summary>
    /// The selector prefixes each key looked up, with the separator between them where
    /// separated.
    /// </summary>
    public PlatformStringInLineLocalizable(string selector, string separator, bool separated)
    {
        Selector = selector + (separated ? separator : "");
    }

    public string Selector { get; }

    /// <summary>
    /// The text of the key in the chosen language, if the table holds it.
    /// </summary>
    public bool TryGetLocalizedText(out string text, string key) =>
        PlatformLocalizationSettings.Strings.TryGetValue(Selector + key, out text);
}
