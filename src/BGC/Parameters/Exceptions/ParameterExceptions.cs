using System;

namespace BGC.Parameters.Exceptions
{
    /// <summary>
    /// A script variable used with two types.
    /// </summary>
    public class KeyMismatchException : Exception
    {
        public readonly string key;
        public readonly string groupPath;
        public readonly Type valueType;
        public readonly Type existingType;

        public KeyMismatchException(string key, string groupPath, Type valueType, Type existingType, string message)
            : base(message)
        {
            this.key = key;
            this.groupPath = groupPath;
            this.valueType = valueType;
            this.existingType = existingType;
        }
    }

    /// <summary>
    /// A field set to read a script variable whose name was left empty.
    /// </summary>
    public class KeyEmptyException : Exception
    {
        public readonly string groupPath;

        public KeyEmptyException(string groupPath, string message)
            : base(message)
        {
            this.groupPath = groupPath;
        }
    }

    /// <summary>
    /// A stimulus that could not be composed from its parameters.
    /// </summary>
    public class ParameterizedCompositionException : Exception
    {
        public readonly string groupPath;

        public ParameterizedCompositionException(string message, string groupPath)
            : base(message)
        {
            this.groupPath = groupPath;
        }
    }
}
