namespace BGC.Parameters
{
    /// <summary>
    /// A group that offers values (its sources) for an adaptive algorithm's templates to control.
    /// </summary>
    public interface IControlSource : IPropertyGroup
    {
        int GetSourceCount();

        /// <summary>
        /// The name a source is listed under.
        /// </summary>
        string GetSourcePathDisplayName(int index);
    }
}
