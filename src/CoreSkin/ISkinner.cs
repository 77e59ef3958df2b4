/*
 * Applies a skin to any skinnable element.
 */
namespace CoreSkin
{
    public interface ISkinner
    {
        void ApplySkin(ISkinnable skinnable);
    }
}
