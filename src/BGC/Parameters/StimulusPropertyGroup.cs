namespace BGC.Parameters
{
    /// <summary>
    /// A property group describing a stimulus. The task tells it when a new phase (task, trial,
    /// interval...) begins; by default it passes the phase on to the stimulus groups nested in it.
    /// </summary>
    public abstract class StimulusPropertyGroup : CommonPropertyGroup
    {
        public virtual void InitiatePhase(GenerationPhase phase)
        {
            foreach (var nested in PropertyGroupLayout.Of(GetType()).groups)
            {
                (nested.property.GetValue(this) as StimulusPropertyGroup)?.InitiatePhase(phase);
            }
        }
    }
}
