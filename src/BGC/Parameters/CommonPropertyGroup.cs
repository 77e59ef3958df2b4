using LightJson;

namespace BGC.Parameters
{
    /// <summary>
    /// The base of the concrete property groups: stores and reads its fields and nested groups
    /// as <see cref="PropertyGroupLayout"/> finds them on its class.
    /// </summary>
    public abstract class CommonPropertyGroup : IPropertyGroup
    {
        private IPropertyGroup _parent;

        public IPropertyGroup GetParent() => _parent;

        public void SetParent(IPropertyGroup parent) => _parent = parent;

        /// <summary>
        /// Writes the group's "Type" (the serialization string of its class), its "Version" when
        /// the class has one, each field under its key and each nested group under its key.
        /// </summary>
        public virtual JsonObject Serialize() => PropertyGroupLayout.Of(GetType()).Serialize(this);

        /// <summary>
        /// Migrates data from an older version in place, then reads each field (the declared
        /// default where the key is missing) and builds each nested group from its choices.
        /// </summary>
        public virtual void Deserialize(JsonObject data) => PropertyGroupLayout.Of(GetType()).Deserialize(this, data);
    }
}
