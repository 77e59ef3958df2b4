namespace BGC.Parameters.Visuals
{
    /// <summary>
    /// How the intervals of an interval-matching task are shown; the program names it only as
    /// the type of a group.
    /// </summary>
    public interface IIntervalMatchingVisuals : IPropertyGroup
    {
    }
}
