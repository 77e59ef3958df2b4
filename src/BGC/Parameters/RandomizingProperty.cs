namespace BGC.Parameters
{
    /// <summary>
    /// A value drawn at random between LowerBound and UpperBound: anew at each read when
    /// GenerationFrequency is Instance; otherwise at the start of a task and of each phase
    /// matching GenerationFrequency, and kept in between.
    /// </summary>
    public abstract class RandomizingProperty<T> : RandomizingStimulusPropertyGroup
    {
        [DisplayInputField("GenerationFrequency")]
        public GenerationPhase GenerationFrequency { get; set; }
        [DisplayInputField("LowerBound")]
        public T LowerBound { get; set; }
        [DisplayInputField("UpperBound")]
        public T UpperBound { get; set; }

        private T _value;

        protected T Value => GenerationFrequency == GenerationPhase.Instance ? Draw() : _value;

        protected abstract T Draw();

        public override void InitiatePhase(GenerationPhase phase)
        {
            if (phase == GenerationPhase.Task || phase == GenerationFrequency)
            {
                _value = Draw();
            }
        }
    }

    /// <summary>
    /// A randomizing real value, uniform between the bounds.
    /// </summary>
    public abstract class RandomizingDoubleProperty : RandomizingProperty<double>
    {
        public double DoubleValue => Value;

        protected override double Draw() => LowerBound + (UpperBound - LowerBound) * Randomizer.NextDouble();
    }

    /// <summary>
    /// A randomizing whole value, each from LowerBound to UpperBound (both included) alike.
    /// </summary>
    public abstract class RandomizingIntProperty : RandomizingProperty<int>
    {
        public int IntValue => Value;

        protected override int Draw() => Randomizer.Next(LowerBound, UpperBound + 1);
    }
}
