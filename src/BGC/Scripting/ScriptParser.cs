/*
 * Compiles a script into closures before it runs. The constructor turns the whole text into tokens
 * with one regex. ParseScript then reads the tokens twice: DeclareFunctions skims them to record
 * each function's name and types, so calls can be checked before their targets are compiled, and a
 * second pass compiles bodies and top-level variables. Statements become Func<Frame, bool> values
 * that report whether a return has run, and expressions become Expr values whose type is fixed at
 * parse time. Locals live in numbered frame slots, while script and battery variables are read and
 * written by name through the frame's context.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace BGC.Scripting
{
    /// <summary>
    /// Reads a script, a small C-like language of the types void, bool, int, double and string.
    /// At its top level a script holds functions (<c>int Twice(int x) { return 2 * x; }</c>), its
    /// own variables (<c>int trials = 0;</c>), the battery variables it declares
    /// (<c>global int score = 0;</c>) and those it depends on (<c>extern double level;</c>).
    /// Statements: blocks, local variables, if and else, while, for, return and expressions.
    /// Expressions: literals, variables, calls, = += -= *= /=, ++ and -- after a variable,
    /// ! and -, * / %, + - (+ joins strings), comparisons, == !=, &amp;&amp; ||, and parentheses.
    /// Comments run from // to the end of the line, or from /* to */.
    /// </summary>
    public static class ScriptParser
    {
        /// <summary>
        /// Parses a script that must define the given functions.
        /// </summary>
        public static Script LexAndParseScript(string script, FunctionSignature[] functionSignatures)
        {
            // Parsing comes first, so a syntax error is reported at its own line before any
            // missing function is reported. A required function matches only by name, return type
            // and parameter types in order; parameter names are not compared.
            Script result = new Parser(script).ParseScript();
            foreach (FunctionSignature signature in functionSignatures)
            {
                if (!result.functions.TryGetValue(signature.identifier, out ScriptFunction function) ||
                    function.returnType != signature.returnType ||
                    !function.parameterTypes.SequenceEqual(signature.arguments.Select(a => a.valueType)))
                {
                    throw new ScriptParsingException(1, $"The script must define {Parser.TypeName(signature.returnType)} {signature.identifier}(" +
                        string.Join(", ", signature.arguments.Select(a => Parser.TypeName(a.valueType) + " " + a.identifier)) + ").");
                }
            }
            return result;
        }

        /// <summary>
        /// End is a sentinel token at the end of the list.
        /// </summary>
        private enum Kind { Word, Number, String, Symbol, End }

        /// <summary>
        /// A String token holds its unescaped contents without the quotes, so its text can equal a
        /// keyword or symbol; Accept checks the kind to stop such a token from matching.
        /// </summary>
        private record Token(Kind kind, string text, int line);

        /// <summary>
        /// The type is decided once, during parsing, so every operator choice and conversion is
        /// settled before any evaluation.
        /// </summary>
        private record Expr(Type type, Func<Frame, object> eval);

        private sealed class Parser
        {
            /// <summary>
            /// \G pins each match to the given offset, so tokens must follow one another with
            /// nothing between them. Two-character symbols come before one-character ones, so "+="
            /// is not read as "+" then "=". A text like "1." fails on the "." and a lone quote
            /// fails as an unexpected character.
            /// </summary>
            private static readonly Regex TokenPattern = new Regex(
                @"\G(?:(?<space>\s+|//[^\n]*|/\*[\s\S]*?\*/)|(?<number>\d+(?:\.\d+)?(?:[eE][-+]?\d+)?)|(?<word>[A-Za-z_]\w*)|" +
                @"(?<string>""(?:[^""\\\n]|\\.)*"")|(?<symbol>==|!=|<=|>=|&&|\|\||\+\+|--|[-+*/]=|[-+*/%<>=!(){},;]))");

            /// <summary>
            /// Also read in reverse by TypeName, and used by Identifier to reject type keywords as
            /// names.
            /// </summary>
            private static readonly Dictionary<string, Type> Types = new Dictionary<string, Type>
            {
                ["void"] = typeof(void),
                ["bool"] = typeof(bool),
                ["int"] = typeof(int),
                ["double"] = typeof(double),
                ["string"] = typeof(string),
            };

            /// <summary>
            /// Ordered from the loosest binding to the tightest; Binary(level) walks this table,
            /// and each level groups left to right, so a - b - c is (a - b) - c.
            /// </summary>
            private static readonly string[][] Precedence =
            {
                new[] { "||" }, new[] { "&&" }, new[] { "==", "!=" }, new[] { "<", "<=", ">", ">=" },
                new[] { "+", "-" }, new[] { "*", "/", "%" },
            };

            private readonly List<Token> _tokens = new List<Token>();
            private readonly Script _script = new Script();
            /// <summary>
            /// Names of the script's own variables, read through the frame's context; _globals
            /// holds global and extern names, read through context.global.
            /// </summary>
            private readonly Dictionary<string, Type> _scriptVariables = new Dictionary<string, Type>();
            private readonly Dictionary<string, Type> _globals = new Dictionary<string, Type>();
            /// <summary>
            /// A stack of local scopes for the function being compiled, each mapping a name to its
            /// type and frame slot.
            /// </summary>
            private readonly List<Dictionary<string, (Type type, int slot)>> _scopes = new List<Dictionary<string, (Type, int)>>();
            /// <summary>
            /// The function being compiled; return statements read its return type, and Declare
            /// grows its frameSize.
            /// </summary>
            private ScriptFunction _function;
            private int _position;

            public Parser(string script)
            {
                // The line of a token is the line where it starts.
                int line = 1;
                for (int at = 0; at < script.Length;)
                {
                    Match match = TokenPattern.Match(script, at);
                    if (!match.Success)
                    {
                        throw new ScriptParsingException(line, $"Unexpected character '{script[at]}'.");
                    }
                    // Whitespace and comments match the space group and add no token.
                    if (match.Groups["number"].Success)
                    {
                        _tokens.Add(new Token(Kind.Number, match.Value, line));
                    }
                    else if (match.Groups["word"].Success)
                    {
                        _tokens.Add(new Token(Kind.Word, match.Value, line));
                    }
                    else if (match.Groups["string"].Success)
                    {
                        // The quotes are stripped first, and then Regex.Unescape turns escapes
                        // such as \" and \n into characters.
                        _tokens.Add(new Token(Kind.String, Regex.Unescape(match.Value.Substring(1, match.Length - 2)), line));
                    }
                    else if (match.Groups["symbol"].Success)
                    {
                        _tokens.Add(new Token(Kind.Symbol, match.Value, line));
                    }
                    line += match.Value.Count(c => c == '\n');
                    at += match.Length;
                }
                // Its text is readable, so errors such as "Expected ; but found the end of the
                // script" read naturally.
                _tokens.Add(new Token(Kind.End, "the end of the script", line));
            }

            /// <summary>
            /// First throws if the type is not one of the five in Types.
            /// </summary>
            public static string TypeName(Type type) => Types.First(t => t.Value == type).Key;

            public Script ParseScript()
            {
                // This first pass rewinds _position to 0 when it is done.
                DeclareFunctions();
                while (Peek.kind != Kind.End)
                {
                    if (Accept("extern"))
                    {
                        (Type type, string name) = Variable();
                        Expect(";");
                        // An extern name resolves through context.global, just as a global one
                        // does, and it is also listed as a dependency.
                        _globals[name] = type;
                        _script.dependencies.Add(new KeyInfo(name, type));
                        continue;
                    }
                    bool declared = Accept("global");
                    // A type followed by a name and "(" starts a function; a variable has no "("
                    // in that place.
                    if (!declared && IsType && At(2).text == "(")
                    {
                        // Bodies are compiled in the order they appear, and names are resolved
                        // during compilation. So a function body can use only the script and
                        // global variables declared above it, while it can call any function.
                        CompileFunction();
                        continue;
                    }
                    (Type varType, string varName) = Variable();
                    // The initializer is compiled before the name is registered, so it cannot
                    // refer to the variable being declared.
                    Func<Frame, object> initializer = Initializer(varType);
                    Expect(";");
                    (declared ? _globals : _scriptVariables)[varName] = varType;
                    _script.variables.Add((new KeyInfo(varName, varType), declared, initializer));
                }
                return _script;
            }

            #region Tokens

            private Token Peek => At(0);

            /// <summary>
            /// An offset past the end is clamped to the End token, so lookahead near the end never
            /// goes out of range.
            /// </summary>
            private Token At(int offset) => _tokens[Math.Min(_position + offset, _tokens.Count - 1)];

            private bool IsType => Peek.kind == Kind.Word && Types.ContainsKey(Peek.text);

            private bool Accept(string text)
            {
                // String and End tokens never match, so the string "if" is not a keyword, and a
                // script cannot match the End token's descriptive text.
                if (Peek.kind == Kind.String || Peek.kind == Kind.End || Peek.text != text)
                {
                    return false;
                }
                _position++;
                return true;
            }

            private void Expect(string text)
            {
                if (!Accept(text))
                {
                    throw Error($"Expected {text} but found {Peek.text}.");
                }
            }

            private string Identifier()
            {
                // Type keywords are refused as names; other words, such as true or if, are not.
                if (Peek.kind != Kind.Word || Types.ContainsKey(Peek.text))
                {
                    throw Error($"Expected a name but found {Peek.text}.");
                }
                return _tokens[_position++].text;
            }

            private (Type type, string name) TypedName()
            {
                if (!IsType)
                {
                    throw Error($"Expected a type but found {Peek.text}.");
                }
                Type type = Types[_tokens[_position++].text];
                return (type, Identifier());
            }

            private (Type type, string name) Variable()
            {
                (Type type, string name) variable = TypedName();
                if (variable.type == typeof(void))
                {
                    throw Error($"{variable.name} cannot be void.");
                }
                return variable;
            }

            /// <summary>
            /// Reports the line of the current token, not of the token just consumed.
            /// </summary>
            private ScriptParsingException Error(string message) => new ScriptParsingException(Peek.line, message);

            #endregion

            #region Functions

            /// <summary>
            /// Reads every function's signature first, so that a call may come before the
            /// function it calls.
            /// </summary>
            private void DeclareFunctions()
            {
                while (Peek.kind != Kind.End)
                {
                    // Any other top-level item is skipped up to and including its ";", for example
                    // "int x = 1;" or "extern double level;".
                    if (Peek.text == "global" || Peek.text == "extern" || !IsType || At(2).text != "(")
                    {
                        while (!Accept(";"))
                        {
                            Skip();
                        }
                        continue;
                    }
                    (Type type, string name) = TypedName();
                    if (_script.functions.ContainsKey(name))
                    {
                        // Duplicate function names are caught here, on the first pass.
                        throw Error($"{name} is defined twice.");
                    }
                    _script.functions[name] = new ScriptFunction
                    {
                        name = name,
                        returnType = type,
                        parameterTypes = Parameters().Select(p => p.type).ToArray(),
                    };
                    Expect("{");
                    // Depth starts at 1 after "{". Only symbol tokens count, so a string "}" is
                    // ignored, and the loop ends once the closing "}" is skipped. An unbalanced
                    // body reaches End, and Skip then throws.
                    for (int depth = 1; depth > 0;)
                    {
                        depth += Peek.text == "{" && Peek.kind == Kind.Symbol ? 1 : Peek.text == "}" && Peek.kind == Kind.Symbol ? -1 : 0;
                        Skip();
                    }
                }
                _position = 0;
            }

            /// <summary>
            /// Throws on End, so every loop that skips tokens stops there, not at the clamped
            /// index.
            /// </summary>
            private void Skip()
            {
                if (Peek.kind == Kind.End)
                {
                    throw Error("The script ends too soon.");
                }
                _position++;
            }

            private List<(Type type, string name)> Parameters()
            {
                var parameters = new List<(Type, string)>();
                Expect("(");
                // An empty "()" is allowed. A trailing comma fails because Variable then expects a
                // type.
                if (!Accept(")"))
                {
                    do
                    {
                        parameters.Add(Variable());
                    }
                    while (Accept(","));
                    Expect(")");
                }
                return parameters;
            }

            private void CompileFunction()
            {
                (_, string name) = TypedName();
                // The object made by DeclareFunctions is reused, so calls compiled earlier already
                // hold it and can use this body once it is set.
                _function = _script.functions[name];
                _scopes.Clear();
                _scopes.Add(new Dictionary<string, (Type, int)>());
                _function.frameSize = 0;
                // Parameters take slots 0, 1, … in order in the outermost scope. The body's block
                // pushes its own scope, so a local there can hide a parameter.
                foreach ((Type type, string parameter) in Parameters())
                {
                    Declare(parameter, type);
                }
                _function.body = Block();
            }

            private int Declare(string name, Type type)
            {
                // Only the innermost scope is checked, so an inner block may reuse an outer name.
                if (_scopes[_scopes.Count - 1].ContainsKey(name))
                {
                    throw Error($"{name} is declared twice.");
                }
                // Slots are never reused within a function. For f(int a) { int b; { int c; } int
                // d; } the slots are a 0, b 1, c 2 and d 3, and frameSize ends at 4.
                _scopes[_scopes.Count - 1][name] = (type, _function.frameSize);
                return _function.frameSize++;
            }

            #endregion

            #region Statements

            private Func<Frame, bool> Block()
            {
                Expect("{");
                _scopes.Add(new Dictionary<string, (Type, int)>());
                var statements = new List<Func<Frame, bool>>();
                while (!Accept("}"))
                {
                    statements.Add(Statement());
                }
                // The scope is dropped at parse time once "}" is read. At run time, statements run
                // in order until one reports a return; an empty block reports none.
                _scopes.RemoveAt(_scopes.Count - 1);
                return f =>
                {
                    foreach (Func<Frame, bool> statement in statements)
                    {
                        if (statement(f))
                        {
                            return true;
                        }
                    }
                    return false;
                };
            }

            /// <summary>
            /// A statement, which returns true once the function has returned.
            /// </summary>
            private Func<Frame, bool> Statement()
            {
                // Checking the kind keeps a string literal "{" from starting a block.
                if (Peek.text == "{" && Peek.kind == Kind.Symbol)
                {
                    return Block();
                }
                if (Accept("if"))
                {
                    Func<Frame, object> condition = Condition();
                    Func<Frame, bool> then = Statement();
                    // The inner Statement tries "else" first, so an else belongs to the nearest
                    // if.
                    Func<Frame, bool> otherwise = Accept("else") ? Statement() : f => false;
                    // The condition was converted to bool, so the cast holds, and a return inside
                    // either branch is passed up.
                    return f => (bool)condition(f) ? then(f) : otherwise(f);
                }
                if (Accept("while"))
                {
                    Func<Frame, object> condition = Condition();
                    Func<Frame, bool> body = Statement();
                    return f =>
                    {
                        while ((bool)condition(f))
                        {
                            if (body(f))
                            {
                                return true;
                            }
                        }
                        return false;
                    };
                }
                if (Accept("for"))
                {
                    return For();
                }
                if (Accept("return"))
                {
                    Type type = _function.returnType;
                    // In a void function the ";" must follow at once. Otherwise the value is
                    // converted to the return type, so "return 3;" in a double function gives 3.0.
                    Func<Frame, object> value = type == typeof(void) ? f => null : Convert(Expression(), type);
                    Expect(";");
                    return f =>
                    {
                        // The value is stored on the frame, and true makes every enclosing block
                        // and loop stop.
                        f.returnValue = value(f);
                        return true;
                    };
                }
                Func<Frame, bool> simple = SimpleStatement();
                Expect(";");
                return simple;
            }

            private Func<Frame, bool> For()
            {
                Expect("(");
                // This scope wraps the loop, so a variable declared in the first part is seen by
                // the condition, step and body but not after the loop.
                _scopes.Add(new Dictionary<string, (Type, int)>());
                // An empty part means: no start, a condition that is always true, and no step. The
                // step's value is thrown away.
                Func<Frame, bool> start = Peek.text == ";" ? f => false : SimpleStatement();
                Expect(";");
                Func<Frame, object> condition = Peek.text == ";" ? f => true : Convert(Expression(), typeof(bool));
                Expect(";");
                Func<Frame, object> step = Peek.text == ")" ? f => null : Expression().eval;
                Expect(")");
                Func<Frame, bool> body = Statement();
                _scopes.RemoveAt(_scopes.Count - 1);
                return f =>
                {
                    // The start part runs each time the for statement runs. For (int i = 0; i < 3;
                    // i++), the body sees i as 0, 1 and 2.
                    for (start(f); (bool)condition(f); step(f))
                    {
                        if (body(f))
                        {
                            return true;
                        }
                    }
                    return false;
                };
            }

            /// <summary>
            /// A local variable or an expression, without its semicolon.
            /// </summary>
            private Func<Frame, bool> SimpleStatement()
            {
                if (IsType)
                {
                    (Type type, string name) = Variable();
                    // Compiled before Declare, so "int x = x;" finds an outer x or fails.
                    Func<Frame, object> initializer = Initializer(type);
                    int slot = Declare(name, type);
                    return f =>
                    {
                        // Each run writes the initializer's value, so a local declared in a loop
                        // body is reset on every pass.
                        f.slots[slot] = initializer(f);
                        return false;
                    };
                }
                Func<Frame, object> expression = Expression().eval;
                return f =>
                {
                    expression(f);
                    return false;
                };
            }

            private Func<Frame, object> Initializer(Type type)
            {
                if (Accept("="))
                {
                    return Convert(Expression(), type);
                }
                // The default is "" for string and, through Activator, 0, 0.0 or false for the
                // others. It is made once, and the same object is returned on every run.
                object value = type == typeof(string) ? "" : Activator.CreateInstance(type);
                return f => value;
            }

            private Func<Frame, object> Condition()
            {
                Expect("(");
                Func<Frame, object> condition = Convert(Expression(), typeof(bool));
                Expect(")");
                return condition;
            }

            #endregion

            #region Expressions

            private Expr Expression()
            {
                // An assignment is a word followed by =, +=, -=, *= or /=; anything else is parsed
                // as a binary chain.
                string op = At(1).text;
                if (Peek.kind != Kind.Word || At(1).kind != Kind.Symbol ||
                    !(op == "=" || op == "+=" || op == "-=" || op == "*=" || op == "/="))
                {
                    return Binary(0);
                }
                var target = Reference(Identifier());
                // Steps over the operator, whose text is already in op.
                _position++;
                // Parsing the value with Expression makes assignment group to the right: a = b = 1
                // sets b, then a.
                Expr value = Expression();
                if (op != "=")
                {
                    // x += y becomes x = x + y, so += on a string joins strings and /= on an int
                    // divides as ints.
                    value = Operate(op.Substring(0, 1), new Expr(target.type, target.get), value);
                }
                // The result must convert back to the target's type, so int x; x += 1.5 fails at
                // parse time.
                Func<Frame, object> converted = Convert(value, target.type);
                return new Expr(target.type, f =>
                {
                    object result = converted(f);
                    target.set(f, result);
                    return result;
                });
            }

            private Expr Binary(int level)
            {
                if (level == Precedence.Length)
                {
                    return Unary();
                }
                Expr left = Binary(level + 1);
                // Checking the kind keeps a string literal "+" from acting as an operator.
                while (Peek.kind == Kind.Symbol && Precedence[level].Contains(Peek.text))
                {
                    string op = _tokens[_position++].text;
                    left = Operate(op, left, Binary(level + 1));
                }
                return left;
            }

            private Expr Operate(string op, Expr left, Expr right)
            {
                Func<Frame, object> a = left.eval, b = right.eval;
                bool numbers = IsNumber(left.type) && IsNumber(right.type);
                switch (op)
                {
                    case "&&":
                        // Convert allows only bool here. The evaluation uses C#'s && and ||, so
                        // the right side runs only when it is needed.
                        Func<Frame, object> leftAnd = Convert(left, typeof(bool)), rightAnd = Convert(right, typeof(bool));
                        return new Expr(typeof(bool), f => (bool)leftAnd(f) && (bool)rightAnd(f));
                    case "||":
                        Func<Frame, object> leftOr = Convert(left, typeof(bool)), rightOr = Convert(right, typeof(bool));
                        return new Expr(typeof(bool), f => (bool)leftOr(f) || (bool)rightOr(f));
                    case "==":
                    case "!=":
                        // Two numbers are compared as doubles, so 1 == 1.0 is true; any other pair
                        // must have the same type and is compared with Equals.
                        if (!numbers && left.type != right.type)
                        {
                            throw Error($"A {TypeName(left.type)} cannot be compared with a {TypeName(right.type)}.");
                        }
                        bool equal = op == "==";
                        return numbers
                            ? new Expr(typeof(bool), f => (System.Convert.ToDouble(a(f)) == System.Convert.ToDouble(b(f))) == equal)
                            : new Expr(typeof(bool), f => Equals(a(f), b(f)) == equal);
                    // If either side is a string, + joins text in the invariant culture, so "x" +
                    // 1.5 gives "x1.5" and a bool joins as "True" or "False".
                    case "+" when left.type == typeof(string) || right.type == typeof(string):
                        return new Expr(typeof(string), f =>
                            System.Convert.ToString(a(f), CultureInfo.InvariantCulture) + System.Convert.ToString(b(f), CultureInfo.InvariantCulture));
                }
                if (!numbers)
                {
                    throw Error($"{op} needs numbers, not a {TypeName(left.type)} and a {TypeName(right.type)}.");
                }
                if (op == "<" || op == "<=" || op == ">" || op == ">=")
                {
                    return new Expr(typeof(bool), f =>
                    {
                        int order = System.Convert.ToDouble(a(f)).CompareTo(System.Convert.ToDouble(b(f)));
                        return op == "<" ? order < 0 : op == "<=" ? order <= 0 : op == ">" ? order > 0 : order >= 0;
                    });
                }
                // Two ints stay int, so 7 / 2 is 3 and 7 % 2 is 1. A double on either side gives
                // double, so 7 / 2.0 is 3.5.
                if (left.type == typeof(int) && right.type == typeof(int))
                {
                    return new Expr(typeof(int), f => Arithmetic(op, (int)a(f), (int)b(f)));
                }
                return new Expr(typeof(double), f => Arithmetic(op, System.Convert.ToDouble(a(f)), System.Convert.ToDouble(b(f))));
            }

            private static object Arithmetic(string op, int a, int b) =>
                op == "+" ? a + b : op == "-" ? a - b : op == "*" ? a * b : op == "/" ? a / b : a % b;

            private static object Arithmetic(string op, double a, double b) =>
                op == "+" ? a + b : op == "-" ? a - b : op == "*" ? a * b : op == "/" ? a / b : a % b;

            private Expr Unary()
            {
                if (Accept("!"))
                {
                    // The operand is parsed by Unary again, so !!b and - -x nest.
                    Func<Frame, object> operand = Convert(Unary(), typeof(bool));
                    return new Expr(typeof(bool), f => !(bool)operand(f));
                }
                if (Accept("-"))
                {
                    Expr operand = Unary();
                    // Negation is computed as 0 - operand, so an int stays an int and a string
                    // fails as "- needs numbers". "--" lexes as one symbol, so - -x needs a space.
                    return Operate("-", new Expr(typeof(int), f => 0), operand);
                }
                return Primary();
            }

            private Expr Primary()
            {
                Token token = _tokens[_position];
                // The token is consumed first, so from here Peek looks at the token after it.
                Skip();
                switch (token.kind)
                {
                    case Kind.Number:
                        // A literal is an int unless it holds a "." or an exponent, so "2" is an
                        // int while "2.0" and "1e3" are doubles.
                        object number = token.text.Any(c => c == '.' || c == 'e' || c == 'E')
                            ? double.Parse(token.text, CultureInfo.InvariantCulture)
                            : (object)int.Parse(token.text, CultureInfo.InvariantCulture);
                        return new Expr(number.GetType(), f => number);
                    case Kind.String:
                        return new Expr(typeof(string), f => token.text);
                    case Kind.Word when token.text == "true" || token.text == "false":
                        object truth = token.text == "true";
                        return new Expr(typeof(bool), f => truth);
                    case Kind.Symbol when token.text == "(":
                        // Parentheses restart at Expression, so an assignment may appear inside
                        // them.
                        Expr inner = Expression();
                        Expect(")");
                        return inner;
                    case Kind.Word when Peek.text == "(":
                        return Call(token.text);
                    case Kind.Word:
                        var variable = Reference(token.text);
                        if (Peek.kind == Kind.Symbol && (Peek.text == "++" || Peek.text == "--") && IsNumber(variable.type))
                        {
                            // "++" and "--" lose their first character and become "+" or "-", and
                            // the variable is changed by 1 and converted back to its own type.
                            Func<Frame, object> changed = Convert(Operate(_tokens[_position++].text.Substring(1),
                                new Expr(variable.type, variable.get), new Expr(typeof(int), f => 1)), variable.type);
                            return new Expr(variable.type, f =>
                            {
                                object old = variable.get(f);
                                variable.set(f, changed(f));
                                // The old value is returned, so with i at 3, i++ gives 3 and
                                // leaves 4.
                                return old;
                            });
                        }
                        return new Expr(variable.type, variable.get);
                }
                // Reports the consumed token's own line.
                throw new ScriptParsingException(token.line, $"Unexpected {token.text}.");
            }

            private Expr Call(string name)
            {
                if (!_script.functions.TryGetValue(name, out ScriptFunction function))
                {
                    throw Error($"No function is named {name}.");
                }
                var arguments = new List<Func<Frame, object>>();
                // The declared parameters drive the loop, so an argument list that is too long
                // fails at the ")", and one that is too short fails at the ",". Each argument is
                // converted to its parameter's type.
                foreach (Type type in function.parameterTypes)
                {
                    Expect(arguments.Count == 0 ? "(" : ",");
                    arguments.Add(Convert(Expression(), type));
                }
                // A call with no parameters still needs "()".
                if (arguments.Count == 0)
                {
                    Expect("(");
                }
                Expect(")");
                // The arguments are evaluated left to right on every call.
                return new Expr(function.returnType, f => function.Invoke(f.context, arguments.Select(a => a(f)).ToArray()));
            }

            /// <summary>
            /// A variable by name: a local one, the script's own, or the battery's.
            /// </summary>
            private (Type type, Func<Frame, object> get, Action<Frame, object> set) Reference(string name)
            {
                // The innermost scope is searched first, then outward, then script variables, then
                // globals; so a local hides a script variable of the same name.
                for (int i = _scopes.Count - 1; i >= 0; i--)
                {
                    if (_scopes[i].TryGetValue(name, out (Type type, int slot) local))
                    {
                        return (local.type, f => f.slots[local.slot], (f, value) => f.slots[local.slot] = value);
                    }
                }
                if (_scriptVariables.TryGetValue(name, out Type type))
                {
                    // Not a slot: the value is looked up by name in the context each time it is
                    // read or written.
                    return (type, f => Read(f.context, name, type), (f, value) => f.context.SetValue(name, value));
                }
                if (_globals.TryGetValue(name, out type))
                {
                    return (type, f => Read(f.context.global, name, type), (f, value) => f.context.global.SetValue(name, value));
                }
                throw Error($"{name} is not declared.");
            }

            /// <summary>
            /// A name with no value throws only when it is read at run time. A stored value passes
            /// through Script.Convert to the declared type.
            /// </summary>
            private static object Read(RuntimeContext context, string name, Type type) =>
                context.TryGetValue(name, out object value)
                    ? Script.Convert(value, type)
                    : throw new ScriptRuntimeException($"{name} is not set.");

            /// <summary>
            /// Only an exact match or int to double is allowed: 2 passed to a double gives 2.0,
            /// while 2.5 passed to an int, or an int used as a bool, fails at parse time.
            /// </summary>
            private Func<Frame, object> Convert(Expr value, Type type)
            {
                if (value.type == type)
                {
                    return value.eval;
                }
                if (value.type == typeof(int) && type == typeof(double))
                {
                    return f => (double)(int)value.eval(f);
                }
                throw Error($"A {TypeName(value.type)} cannot be used as a {TypeName(type)}.");
            }

            private static bool IsNumber(Type type) => type == typeof(int) || type == typeof(double);

            #endregion
        }
    }
}
