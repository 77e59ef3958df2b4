/*
 * Units in which a drawing size can be expressed.
 */
namespace BGC.Drawing
{
    public enum SizeUnit
    {
        Inches,
        Centimeters,
        Pixels
    }
}
