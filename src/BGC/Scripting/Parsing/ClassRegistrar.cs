using System;
using System.Collections.Generic;

namespace BGC.Scripting.Parsing
{
    /// <summary>
    /// The classes that scripts may name, each under the name it was registered with.
    /// </summary>
    public static class ClassRegistrar
    {
        private static readonly Dictionary<string, Type> _classes = new Dictionary<string, Type>();

        /// <summary>
        /// Registers the class under the name; false, and nothing changes, when the name is taken
        /// by another class.
        /// </summary>
        public static bool TryRegisterClass(Type type, string name)
        {
            if (_classes.TryGetValue(name, out Type registered))
            {
                return registered == type;
            }
            _classes.Add(name, type);
            return true;
        }
    }
}
