using System.Collections.Generic;

namespace BGC.Scripting
{
    /// <summary>
    /// Collects, across the stages of a battery, the script variables still required and the
    /// type first declared for each.
    /// </summary>
    public class InputRectificationContainer
    {
        public readonly HashSet<string> unsatisfiedVariables = new HashSet<string>();
        public readonly Dictionary<string, KeyInfo> typeMapping = new Dictionary<string, KeyInfo>();
    }
}
