/// <summary>
/// Interval visual styles; the trailing MAX equals their count, 3.
/// </summary>
public enum IntervalStyle
{
    Sterile,
    Cartoon,
    Stylish,
    MAX
}
