using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BGC.Scripting
{
    /// <summary>
    /// A parsed script: its functions, its own variables, which keep their values between calls,
    /// and the battery variables that it declares (global) or depends on (extern).
    /// </summary>
    public class Script
    {
        internal readonly Dictionary<string, ScriptFunction> functions = new Dictionary<string, ScriptFunction>();
        internal readonly List<KeyInfo> dependencies = new List<KeyInfo>();

        /// <summary>
        /// The script's own and declared variables, in the order their initializers run.
        /// </summary>
        internal readonly List<(KeyInfo key, bool declared, Func<Frame, object> initializer)> variables =
            new List<(KeyInfo, bool, Func<Frame, object>)>();

        internal Script()
        {
        }

        public IEnumerable<KeyInfo> GetDeclarations() => variables.Where(v => v.declared).Select(v => v.key);

        public IEnumerable<KeyInfo> GetDependencies() => dependencies;

        /// <summary>
        /// Binds the script to a battery's variables: those it depends on must be set; those it
        /// declares take their initial values unless set already, and its own variables theirs.
        /// </summary>
        public ScriptRuntimeContext PrepareScript(GlobalRuntimeContext globalContext)
        {
            foreach (KeyInfo dependency in dependencies)
            {
                if (!globalContext.TryGetValue(dependency.key, out _))
                {
                    throw new ScriptRuntimeException($"The script depends on {dependency.key}, which is not set.");
                }
            }
            var context = new ScriptRuntimeContext(globalContext);
            var frame = new Frame(0, context);
            foreach ((KeyInfo key, bool declared, Func<Frame, object> initializer) in variables)
            {
                if (!declared || !globalContext.TryGetValue(key.key, out _))
                {
                    (declared ? globalContext : (RuntimeContext)context).SetValue(key.key, initializer(frame));
                }
            }
            return context;
        }

        public object ExecuteFunction(string functionName, ScriptRuntimeContext context, params object[] arguments)
        {
            if (!functions.TryGetValue(functionName, out ScriptFunction function) ||
                function.parameterTypes.Length != arguments.Length)
            {
                throw new ScriptRuntimeException($"The script has no function {functionName} of {arguments.Length} arguments.");
            }
            return function.Invoke(context, arguments.Select((a, i) => Convert(a, function.parameterTypes[i])).ToArray());
        }

        public T ExecuteFunction<T>(string functionName, ScriptRuntimeContext context, params object[] arguments) =>
            (T)Convert(ExecuteFunction(functionName, context, arguments), typeof(T));

        /// <summary>
        /// A value as the given type; numbers convert to each other.
        /// </summary>
        internal static object Convert(object value, Type type) =>
            value == null || type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The variables of a script bound to a battery: its own, and through it the battery's.
    /// </summary>
    public class ScriptRuntimeContext : RuntimeContext
    {
        internal readonly GlobalRuntimeContext global;

        internal ScriptRuntimeContext(GlobalRuntimeContext global) => this.global = global;
    }

    internal sealed class ScriptFunction
    {
        public string name;
        public Type returnType;
        public Type[] parameterTypes;
        public int frameSize;
        public Func<Frame, bool> body;

        public object Invoke(ScriptRuntimeContext context, object[] arguments)
        {
            var frame = new Frame(frameSize, context);
            arguments.CopyTo(frame.slots, 0);
            if (!body(frame) && returnType != typeof(void))
            {
                throw new ScriptRuntimeException($"{name} ended without returning a value.");
            }
            return frame.returnValue;
        }
    }

    /// <summary>
    /// A function call's arguments and local variables, by slot.
    /// </summary>
    internal sealed class Frame
    {
        public readonly object[] slots;
        public readonly ScriptRuntimeContext context;
        public object returnValue;

        public Frame(int size, ScriptRuntimeContext context)
        {
            slots = new object[size];
            this.context = context;
        }
    }
}
