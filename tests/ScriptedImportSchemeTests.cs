/*
 * Checks that a scripted import scheme picks each trial's file from its script and keeps globals
 * in the battery context, and that it reports declared and extern variables to a rectifier.
 */
using BGC.Parameters;
using BGC.Parameters.Exceptions;
using BGC.Scripting;
using Stimuli.Custom;
using Xunit;

namespace Tests
{
    public class ScriptedImportSchemeTests
    {
        /// <summary>
        /// Each NextTrial adds two and takes one, so trial rises by one per trial; Initialize makes
        /// prefix "T" plus the extern level.
        /// </summary>
        private const string Counting = @"
global int trial = 0;
extern double level;
string prefix = ""T"";

/* Runs once, before the first trial. */
void Initialize() { prefix = prefix + level; }

void NextTrial()
{
    for (int i = 0; i < 2; i++) { trial += 1; }
    trial--;
}

string GetFilepath(bool target)
{
    if (target && trial % 2 == 0) return prefix + ""_"" + Half(trial) + "".wav"";
    else if (target) return ""odd.wav"";
    return ""standard.wav"";
}

double Half(int n) { return n / 2.0; }";

        private static ScriptedImportScheme Scheme(string script) => new ScriptedImportScheme { Script = script };

        [Fact]
        public void TheScriptPicksEachTrialsFilesAndKeepsItsCountInTheBatteryVariables()
        {
            var scheme = Scheme(Counting);
            var battery = new GlobalRuntimeContext();
            // With level 3, Initialize makes the prefix T3.
            battery.SetValue("level", 3);
            ((IBescriptedPropertyGroup)scheme).Initialize(battery);

            scheme.InitiatePhase(GenerationPhase.Trial);
            Assert.Equal("odd.wav", ((IImportScheme)scheme).GetFilepath(true));
            // Now trial is 2, which is even, so the name is T3_ plus Half(2), giving T3_1.wav.
            scheme.InitiatePhase(GenerationPhase.Trial);
            Assert.Equal("T3_1.wav", ((IImportScheme)scheme).GetFilepath(true));
            Assert.Equal("standard.wav", ((IImportScheme)scheme).GetFilepath(false));
            // The global trial is kept in the battery context, which serializes it as 2.
            Assert.Equal(2.0, battery.Serialize()["trial"].AsNumber);

            // With level unset, Initialize fails at run time.
            Assert.Throws<ScriptRuntimeException>(() => ((IBescriptedPropertyGroup)Scheme(Counting)).Initialize(new GlobalRuntimeContext()));
            Assert.Throws<ScriptParsingException>(() => ((IBescriptedPropertyGroup)Scheme("void Initialize() { }")).Initialize(battery));
            // Half would then return a string where double is declared, which parsing rejects.
            Assert.Throws<ScriptParsingException>(() => ((IBescriptedPropertyGroup)Scheme(Counting.Replace("n / 2.0", "\"n\""))).Initialize(battery));
        }

        [Fact]
        public void RectificationRecordsDeclarationsAndDependenciesAndRefusesATypeClash()
        {
            var rectifier = new InputRectificationContainer();
            rectifier.unsatisfiedVariables.Add("trial");

            ((IBescriptedPropertyGroup)Scheme(Counting)).UpdateStateVarRectifier(rectifier);

            // The script's global trial meets the pending need, leaving its extern level
            // unsatisfied.
            Assert.Equal(new[] { "level" }, rectifier.unsatisfiedVariables);
            Assert.Equal(typeof(int), rectifier.typeMapping["trial"].valueType);
            Assert.Equal(typeof(double), rectifier.typeMapping["level"].valueType);
            // A bool already mapped to trial clashes with the script's int.
            Assert.Throws<KeyMismatchException>(() => ((IBescriptedPropertyGroup)Scheme(Counting))
                .UpdateStateVarRectifier(new InputRectificationContainer { typeMapping = { ["trial"] = new KeyInfo("trial", typeof(bool)) } }));
        }
    }
}
