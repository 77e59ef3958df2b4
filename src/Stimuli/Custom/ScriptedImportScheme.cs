/*
 * Lets a user script choose the target and standard WAV paths. Initialize parses the script
 * against three required functions, prepares its runtime context and runs the script's Initialize.
 * At each Trial phase NextTrial runs and GetFilepath is called with true and false, and the
 * interface method returns those cached results. UpdateStateVarRectifier parses a separate copy to
 * register the script's declared and required variables.
 */
using System;
using System.Linq;
using BGC.Parameters;
using BGC.Scripting;
using BGC.Parameters.Exceptions;

namespace Stimuli.Custom
{
    [PropertyChoiceTitle("Scripted")]
    [ScriptFieldDisplay("Script", "Script", DEFAULT_SCRIPT)]
    [PropertyChoiceInfo("Scripts govern the selection of stimulus files.\nInitialize will be called before running the task.\nBetween each trial, NextTrial will be called, followed by GetFilepath(true) and GetFilepath(false), to cache the result.")]
    public class ScriptedImportScheme : StimulusPropertyGroup, IImportScheme, IBescriptedPropertyGroup
    {
        /// <summary>
        /// The default script returns fixed names for target and standard; in this verbatim string
        /// each doubled quote becomes one quote.
        /// </summary>
        private const string DEFAULT_SCRIPT = @"//Initialize the Scripted Import Stimulus
void Initialize() { }

//Notification that we are generating a new trial
void NextTrial() { }

//Determine file to load
string GetFilepath(bool target)
{
    if (target)
    {
        return ""TargetTest.wav"";
    }
    else
    {
        return ""ExampleTest.wav"";
    }
}";
        
        /// <summary>
        /// Set by Initialize and dereferenced in InitiatePhase, so Initialize must run before the
        /// first Trial phase.
        /// </summary>
        private Script scriptObject;
        private ScriptRuntimeContext context;

        [DisplayInputField("Script")]
        public string Script { get; set; }

        /// <summary>
        /// Null until the first Trial phase, then held unchanged until the next one.
        /// </summary>
        private string cachedTarget;
        private string cachedStandard;
        /// <summary>
        /// Other phases are ignored. NextTrial runs before the two GetFilepath calls so the script
        /// can update its state for the new trial before it names files.
        /// </summary>
        public override void InitiatePhase(GenerationPhase phase)
        {
            if (phase == GenerationPhase.Trial)
            {
                scriptObject.ExecuteFunction("NextTrial", context);
                cachedTarget = scriptObject.ExecuteFunction<string>("GetFilepath", context, true);
                cachedStandard = scriptObject.ExecuteFunction<string>("GetFilepath", context, false);
            }
        }

        int IBescriptedPropertyGroup.InitPriority
        {
            get
            {
                return 2;
            }
        }

        void IBescriptedPropertyGroup.Initialize(GlobalRuntimeContext globalContext)
        {
            scriptObject = ScriptParser.LexAndParseScript(Script, new[] {
                new FunctionSignature("Initialize", typeof(void)),
                new FunctionSignature("NextTrial", typeof(void)),
                new FunctionSignature("GetFilepath", typeof(string), new ArgumentData("target", typeof(bool), ArgumentType.Rvalue))});
            // The same context is passed to every later function call on this script.
            context = scriptObject.PrepareScript(globalContext);
            scriptObject.ExecuteFunction("Initialize", context);
        }

        /// <summary>
        /// Parses its own copy of Script rather than using scriptObject, so it does not depend on
        /// Initialize having run.
        /// </summary>
        void IBescriptedPropertyGroup.UpdateStateVarRectifier(InputRectificationContainer rectifier)
        {
            var script = ScriptParser.LexAndParseScript(Script, new[] {
                new FunctionSignature("Initialize", typeof(void)),
                new FunctionSignature("NextTrial", typeof(void)),
                new FunctionSignature("GetFilepath", typeof(string), new ArgumentData("target", typeof(bool), ArgumentType.Rvalue))});
            // Each declared variable leaves the unsatisfied set and has its type registered. If
            // the name is already mapped to a different type, KeyMismatchException is thrown: a
            // script declaring int Level against an existing double Level gives "Variable Level of
            // type Int32 mismatched existing variable of type Double".
            foreach (var key in script.GetDeclarations())
            {
                if (rectifier.unsatisfiedVariables.Contains(key.key))
                {
                    rectifier.unsatisfiedVariables.Remove(key.key);
                }
                if (rectifier.typeMapping.ContainsKey(key.key))
                {
                    if (key.valueType != rectifier.typeMapping[key.key].valueType)
                    {
                        throw new KeyMismatchException(
                            key.key,
                            "Script",
                            key.valueType,
                            rectifier.typeMapping[key.key].valueType,
                            "Variable " + key.key + " of type " + key.valueType.Name + " mismatched existing variable of type " + rectifier.typeMapping[key.key].valueType.Name);
                    }
                }
                else
                {
                    rectifier.typeMapping.Add(key.key, key);
                }
            }
            // Each variable the script needs from elsewhere joins the unsatisfied set unless
            // already listed, with the same type check and registration.
            foreach (var key in script.GetDependencies())
            {
                if (!rectifier.unsatisfiedVariables.Contains(key.key))
                {
                    rectifier.unsatisfiedVariables.Add(key.key);
                }
                if (rectifier.typeMapping.ContainsKey(key.key))
                {
                    if (key.valueType != rectifier.typeMapping[key.key].valueType)
                    {
                        throw new KeyMismatchException(
                            key.key,
                            "Script",
                            key.valueType,
                            rectifier.typeMapping[key.key].valueType,
                            "Variable " + key.key + " of type " + key.valueType.Name + " mismatched existing variable of type " + rectifier.typeMapping[key.key].valueType.Name);
                    }
                }
                else
                {
                    rectifier.typeMapping.Add(key.key, key);
                }
            }
        }

        string IImportScheme.GetFilepath(bool target)
        {
            if (target)
            {
                return cachedTarget;
            }
            else
            {
                return cachedStandard;
            }
        }
    }
}
