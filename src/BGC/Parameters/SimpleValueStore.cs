namespace BGC.Parameters
{
    /// <summary>
    /// A stimulus value set in the stage and used as it is.
    /// </summary>
    public abstract class SimpleValueStore<T> : StimulusPropertyGroup
    {
        [DisplayInputField("Value")]
        public T Value { get; set; }
    }
}
