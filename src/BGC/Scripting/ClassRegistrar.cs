using System;
using System.Collections.Generic;

namespace BGC.Scripting.Parsing
{
    /// <summary>
    /// The classes that scripts may name, each under one name.
    /// </summary>
    public static class ClassRegistrar
    {
        private static readonly Dictionary<string, Type> _classes = new Dictionary<string, Type>();

        /// <summary>
        /// Registers type under name; false when the name is already taken.
        /// </summary>
        public static bool TryRegisterClass(Type type, string name) => _classes.TryAdd(name, type);
    }
}
