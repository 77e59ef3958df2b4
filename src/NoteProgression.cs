/// <summary>
/// Note progressions; the trailing MAX equals their count, 3.
/// </summary>
public enum NoteProgression
{
    Chromatic,
    Scale,
    Arpeggio,
    MAX
}
