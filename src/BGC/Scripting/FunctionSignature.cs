using System;

namespace BGC.Scripting
{
    /// <summary>
    /// How an argument is handed to a script function.
    /// </summary>
    public enum ArgumentType
    {
        /// <summary>
        /// By value: the function gets a copy.
        /// </summary>
        Rvalue
    }

    /// <summary>
    /// An argument of a function that a script must define.
    /// </summary>
    public class ArgumentData
    {
        public readonly string identifier;
        public readonly Type valueType;
        public readonly ArgumentType argumentType;

        public ArgumentData(string identifier, Type valueType, ArgumentType argumentType)
        {
            this.identifier = identifier;
            this.valueType = valueType;
            this.argumentType = argumentType;
        }
    }

    /// <summary>
    /// A function that a script must define, with its return type and arguments.
    /// </summary>
    public class FunctionSignature
    {
        public readonly string identifier;
        public readonly Type returnType;
        public readonly ArgumentData[] arguments;

        public FunctionSignature(string identifier, Type returnType, params ArgumentData[] arguments)
        {
            this.identifier = identifier;
            this.returnType = returnType;
            this.arguments = arguments;
        }
    }
}
