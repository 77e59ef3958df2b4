using System;

namespace BGC.Scripting
{
    /// <summary>
    /// A script variable's name and the type of value it holds.
    /// </summary>
    public class KeyInfo
    {
        public readonly string key;
        public readonly Type valueType;

        public KeyInfo(string key, Type valueType)
        {
            this.key = key;
            this.valueType = valueType;
        }
    }
}
