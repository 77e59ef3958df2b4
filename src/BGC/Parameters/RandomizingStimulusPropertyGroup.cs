namespace BGC.Parameters
{
    /// <summary>
    /// A stimulus group whose value is drawn at random; InitiatePhase says when it draws anew.
    /// </summary>
    public abstract class RandomizingStimulusPropertyGroup : StimulusPropertyGroup
    {
        public abstract override void InitiatePhase(GenerationPhase phase);
    }
}
