using System;
using System.Text.RegularExpressions;

namespace BGC.Parameters
{
    /// <summary>
    /// One choice of an enum dropdown: the enum's int value and the name shown for it.
    /// </summary>
    public class ValueNamePair
    {
        public readonly int value;
        public readonly string name;

        public ValueNamePair(int value, string name)
        {
            this.value = value;
            this.name = name;
        }
    }

    public static class EnumDisplayExtensions
    {
        /// <summary>
        /// The name an enum value is shown under in a dropdown: its words spaced (LeftRight is
        /// "Left Right").
        /// </summary>
        public static string ToDisplayName(this Enum value) =>
            Regex.Replace(value.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
    }
}
