namespace BGC.Parameters
{
    /// <summary>
    /// The mode of the serialization under way. A config save (a battery written back to its
    /// file) leaves out what only a run produces, such as download information.
    /// </summary>
    public static class SerializationContext
    {
        public static SerializationMode Mode { get; set; } = SerializationMode.Default;

        public static bool IsConfigSave => Mode == SerializationMode.ConfigSave;
    }
}
