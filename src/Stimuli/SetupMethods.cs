namespace Stimuli
{
    /// <summary>
    /// The class a stimulus view looks in for the choice methods a field names without naming
    /// their class. The stimulus view here lists no choices, so it holds none.
    /// </summary>
    public static class SetupMethods
    {
    }
}
