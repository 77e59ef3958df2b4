using System;

namespace BGC.Scripting
{
    /// <summary>
    /// A script that does not parse, or lacks a function its user needs.
    /// </summary>
    public class ScriptParsingException : Exception
    {
        public ScriptParsingException(int line, string message)
            : base($"Line {line}: {message}")
        {
        }
    }

    /// <summary>
    /// A script that fails while it runs.
    /// </summary>
    public class ScriptRuntimeException : Exception
    {
        public ScriptRuntimeException(string message)
            : base(message)
        {
        }
    }
}
