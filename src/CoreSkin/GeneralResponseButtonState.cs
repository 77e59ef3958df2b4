/*
 * Button states whose values are spaced by ten, with Normal at zero.
 */
namespace CoreSkin
{
    public enum GeneralResponseButtonState
    {
        Normal = 0,
        Highlighted = 10,
        Pressed = 20,
        Disabled = 30
    }
}
