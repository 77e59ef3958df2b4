/*
 * Reference exposing a settable prefab name string.
 */
namespace CoreStyle
{
    public interface ICoreStylePrefabRef
    {
        string PrefabName { get; set; }
    }
}
