using System;
using BGC.Parameters;

namespace Algorithm.ValueSource
{
    /// <summary>
    /// The selection of an <see cref="IValueSource"/> property: the value following the
    /// difficulty (the default), or a fixed value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ValueSourceSelectionAttribute : AppendSelectionAttribute
    {
        public ValueSourceSelectionAttribute()
            : base(typeof(DifficultyValueSource), typeof(FixedValueSource))
        {
        }
    }
}
