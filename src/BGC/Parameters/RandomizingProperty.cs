namespace BGC.Parameters
{
    /// <summary>
    /// A value drawn at random between LowerBound and UpperBound: anew at each read when
    /// GenerationFrequency is Instance; otherwise at the start of a task and of each phase
    /// matching GenerationFrequency, and kept in between. CentralValue and RovingRadius (and a real
    /// value's RovingRadialFactor) are kept for the stage file; the draw takes the bounds alone.
    /// </summary>
    public abstract class RandomizingProperty<T> : RandomizingStimulusPropertyGroup
    {
        [DisplayInputField("GenerationFrequency")]
        public GenerationPhase GenerationFrequency { get; set; }
        [DisplayInputField("LowerBound")]
        public T LowerBound { get; set; }
        [DisplayInputField("UpperBound")]
        public T UpperBound { get; set; }
        [DisplayInputField("CentralValue")]
        public T CentralValue { get; set; }
        [DisplayInputField("RovingRadius")]
        public T RovingRadius { get; set; }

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
        [DisplayInputField("RovingRadialFactor")]
        public double RovingRadialFactor { get; set; }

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
