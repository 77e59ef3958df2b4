namespace BGC.Scripting
{
    /// <summary>
    /// The variables shared by the stages of a battery: stages publish their outputs into it and
    /// read their inputs from it.
    /// </summary>
    public class GlobalRuntimeContext : RuntimeContext
    {
    }
}
