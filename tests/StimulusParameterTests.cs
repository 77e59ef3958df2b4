/*
 * Checks parameter groups read from JSON: a difficulty value source that follows a staircase
 * algorithm through a linear translation, randomizing values that draw either when a task phase
 * starts or on every read, the round trip of the roving and controlled fields, and the defaults a
 * generic import scheme takes. Each test builds its groups through Read, so every group is filled
 * by its own Deserialize from a parsed JSON object.
 */
using System;
using System.Linq;
using Algorithm.ValueSource;
using BGC.Parameters;
using LightJson;
using Stimuli;
using Stimuli.Custom;
using Stimuli.DigitSequence;
using Xunit;

namespace Tests
{
    public class StimulusParameterTests
    {
        /// <summary>
        /// The group is made with its parameterless constructor and filled from the parsed text,
        /// which must be a JSON object because AsJsonObject is taken. The method is internal so
        /// other test classes in the assembly can call it.
        /// </summary>
        internal static T Read<T>(string json) where T : IPropertyGroup, new()
        {
            var group = new T();
            group.Deserialize(JsonValue.Parse(json).AsJsonObject);
            return group;
        }

        [Fact]
        public void DifficultyValueSourceFollowsTheStageAlgorithmThroughItsTranslation()
        {
            // StartValue 0.5 with StepSize -0.1: the assertions expect 0.5 at first and 0.4 after
            // two correct results, that is 0.5 + 1 × -0.1 once the staircase has moved one step.
            var source = Read<DifficultyValueSource>(
                @"{""Difficulty Translation"": {""Type"": ""LinearDifficultyTranslation"", ""StartValue"": 0.5, ""StepSize"": -0.1}}");
            var algorithm = Read<CSFSimpleStaircaseAlgorithm>("{}");
            algorithm.Initialize();
            // The algorithm is initialized first so the source binds to an algorithm that already
            // holds its starting state.
            source.InitializeValueSources(algorithm);
            // Comparing to six decimal places absorbs the floating error in 0.5 - 0.1.
            Assert.Equal(0.5, source.GetValue(), 6);
            algorithm.SubmitTrialResult(true);
            algorithm.SubmitTrialResult(true);
            Assert.Equal(0.4, source.GetValue(), 6);
        }

        [Fact]
        public void TaskPhasesReachNestedRandomizingValuesWhichDrawOnlyAtTheirFrequency()
        {
            // The bounds are given in milliseconds, and the assertions expect a duration in
            // seconds between 1.0 and 2.0.
            var threeInterval = Read<ThreeInterval>(
                @"{""Intertrial Interval"": {""Type"": ""Roving"", ""LowerBound"": 1000, ""UpperBound"": 2000}}");
            // No phase has started yet, so no value has been drawn and the duration reads 0.
            Assert.Equal(0, threeInterval.IntertrialInterval.GetDuration());
            threeInterval.InitiatePhase(GenerationPhase.Task);
            double drawn = threeInterval.IntertrialInterval.GetDuration();
            Assert.InRange(drawn, 1.0, 2.0);
            // An Interval phase must not redraw a value that draws at the Task phase, so the
            // earlier draw is still returned.
            threeInterval.InitiatePhase(GenerationPhase.Interval);
            Assert.Equal(drawn, threeInterval.IntertrialInterval.GetDuration());

            IDigitCount perRead = Read<RovingDigitCount>(@"{""GenerationFrequency"": ""Instance""}");
            // With GenerationFrequency "Instance" every read draws anew; over 200 reads the
            // default range is expected to yield exactly the counts 2, 3 and 4.
            Assert.Equal(new[] { 2, 3, 4 }, Enumerable.Range(0, 200).Select(_ => perRead.GetDigitCount()).Distinct().OrderBy(n => n));
        }

        /// <summary>
        /// The fields that the roving and controlled classes declare beyond the bounds and the base
        /// value are written back as they were read.
        /// </summary>
        [Theory]
        [InlineData(typeof(RovingDigitCount), @"{""Type"": ""RovingDigitCount"", ""CentralValue"": 5, ""RovingRadius"": 2}")]
        [InlineData(typeof(RovingInterDigitInterval), @"{""Type"": ""RovingInterDigitInterval"", ""CentralValue"": 450, ""RovingRadius"": 150, ""RovingRadialFactor"": 3}")]
        [InlineData(typeof(ControlledStimulusLevel), @"{""Type"": ""ControlledStimulusLevel"", ""ConvergenceValue"": 40, ""BaseMajorFactor"": 3, ""StepsToMajorFactor"": 8, ""BaseStepSize"": 1.5}")]
        public void RovingAndControlledFieldsAreWrittenBackAsRead(Type type, string json)
        {
            JsonObject read = JsonValue.Parse(json).AsJsonObject;
            var group = (IPropertyGroup)Activator.CreateInstance(type);
            group.Deserialize(read);

            JsonObject written = group.Serialize();
            // Only the keys that were read are checked, "Type" among them, so the written object
            // must also carry the type name; any extra keys it writes are not tested.
            Assert.All(read, field => Assert.Equal(field.Value, written[field.Key]));
        }

        [Fact]
        public void AGenericGroupTakesTheDefaultsItsParentDeclaresForItsFields()
        {
            // Only the standard behavior is given; the expected pair shows that true maps to
            // "test.wav" and false to "standard.wav".
            IImportScheme split = Read<FixedImportScheme>(@"{""StandardBehavior"": {""Type"": ""Split""}}");
            Assert.Equal(("test.wav", "standard.wav"), (split.GetFilepath(true), split.GetFilepath(false)));
        }
    }
}
