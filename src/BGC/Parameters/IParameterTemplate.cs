namespace BGC.Parameters
{
    /// <summary>
    /// A template by which an adaptive algorithm controls a stage's values.
    /// </summary>
    public interface IParameterTemplate : IPropertyGroup
    {
        string GetAdaptiveTemplateTitle();
    }
}
