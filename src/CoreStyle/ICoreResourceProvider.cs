/*
 * Returns an untyped resource object for a string id.
 */
namespace CoreStyle
{
    public interface ICoreResourceProvider
    {
        object GetResource(string id);
    }
}
