using LightJson;

namespace BGC.Parameters
{
    /// <summary>
    /// A group of settings: fields declared by the display attributes of its class, and nested
    /// groups held by its properties. It is stored as JSON.
    /// </summary>
    public interface IPropertyGroup
    {
        /// <summary>
        /// The group this one is nested in, or null for a root group such as a stage.
        /// </summary>
        IPropertyGroup GetParent();
        void SetParent(IPropertyGroup parent);

        JsonObject Serialize();
        void Deserialize(JsonObject data);
    }
}
