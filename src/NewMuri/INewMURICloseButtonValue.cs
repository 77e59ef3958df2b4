namespace NewMuri
{
    /// <summary>
    /// A stage whose task may show a close button.
    /// </summary>
    public interface INewMURICloseButtonValue
    {
        bool EnableCloseButton { get; }
    }
}
