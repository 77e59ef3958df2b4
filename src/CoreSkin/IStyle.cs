namespace CoreSkin
{
    /// <summary>
    /// A style that a skin hands out by key, for a skinner to apply to a skinnable element.
    /// </summary>
    public interface IStyle
    {
    }
}
