/*
 * Styled references apply a style set, optionally with a selector; ComponentInfo bundles style and
 * prefab references, their ids, and a prefab name.
 */
namespace CoreStyle
{
    public struct ComponentInfo
    {
        public ICoreStyledRef styleRef;
        public string styleRefId;
        public ICoreStylePrefabRef prefabRef;
        public string prefabRefId;
        public string prefabName;
    }

    public interface ICoreStyledRef
    {
        string Id { get; set; }
        string Selector { get; set; }
        string RefType { get; }

        void ApplyStyle(CoreStyleSet styleSet, string selector = null);
    }
}
