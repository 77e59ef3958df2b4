/*
 * Base for skinnable elements, exposing a read-only string Selector.
 */
namespace CoreSkin
{
    public interface ISkinnable
    {
        string Selector { get; }
    }
}
