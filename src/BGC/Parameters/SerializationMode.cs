using BGC.Parameters;

namespace BGC.Parameters
{
    /// <summary>
    /// Specifies how parameters should be serialized.
    /// </summary>
    public enum SerializationMode
    {
        /// <summary>
        /// The default approach for adding more detail.
        /// </summary>
        Default,

        /// <summary>
        /// Adds more fields for saving one type of configuration data conducted through the data pipeline.
        /// </summary>
        ConfigSave
    }
}
