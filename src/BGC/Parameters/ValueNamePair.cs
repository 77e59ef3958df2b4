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
}
