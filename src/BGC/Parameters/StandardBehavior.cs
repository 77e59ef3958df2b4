namespace BGC.Parameters
{
    /// <summary>
    /// How the standard of a trial follows from its target value. Its fields are typed by the
    /// group it is nested in, which declares their displays.
    /// </summary>
    public interface IStandardBehavior<T> : IPropertyGroup
    {
        T GetStandard(T target);
    }

    /// <summary>
    /// The standard is the target value itself.
    /// </summary>
    [PropertyChoiceTitle("Mirrored")]
    public class MirroredStandardBehavior<T> : CommonPropertyGroup, IStandardBehavior<T>
    {
        public T GetStandard(T target) => target;
    }

    /// <summary>
    /// The standard has a value of its own, StandardValue.
    /// </summary>
    [PropertyChoiceTitle("Split")]
    public class SplitStandardBehavior<T> : CommonPropertyGroup, IStandardBehavior<T>
    {
        [DisplayInputField("StandardValue")]
        public T StandardValue { get; set; }

        public T GetStandard(T target) => StandardValue;
    }
}
