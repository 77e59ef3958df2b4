/// <summary>
/// Localizable platform element identified by a string Selector.
/// </summary>
public interface IPlatformLocalizable
{
    string Selector { get; }
}
