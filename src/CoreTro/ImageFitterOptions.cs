using BGC.Parameters;

namespace CoreTro
{
    /// <summary>
    /// How a Core Tro stage fits its override image to the screen, with nothing to set yet.
    /// </summary>
    [PropertyChoiceTitle("Image Fitter Options", "ImageFitterOptions")]
    public class ImageFitterOptions : CommonPropertyGroup { }
}
