/// <summary>
/// N-back enums for stimulus role, color and image; each trailing MAX equals its value count, which
/// is 4, 9 and 9 in turn.
/// </summary>
public enum StimulusType
{
    NonTarget,
    Target,
    Lure,
    LessThanN,
    MAX
}

public enum StimulusColor
{
    Red,
    Blue,
    Green,
    Yellow,
    Purple,
    LightBlue,
    Brown,
    White,
    Gray,
    MAX
}

public enum StimulusImage
{
    Image1,
    Image2,
    Image3,
    Image4,
    Image5,
    Image6,
    Image7,
    Image8,
    Blank,
    MAX
}
