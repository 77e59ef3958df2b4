/*
 * Tests how battery files and stage settings are read: stages chosen by Type, defaults for omitted
 * fields, stable round trips, and errors for unknown types. A local Stage subclass declares a
 * version and migrations, so older JSON is upgraded while it is read. Nested property groups are
 * built from the Type their JSON names. Fields are bound to script variables on input and
 * published under keys on output.
 */
using System;
using Algorithm.AlgorithmTimeConstraints;
using Algorithm.AdaptiveDifficultyAlgorithm;
using Algorithm.ItemSelector;
using BGC.Parameters;
using BGC.Scripting;
using LightJson;
using Stimuli;
using Xunit;

namespace Tests
{
    public class BatteryFileTests
    {
        [Fact]
        public void StagesReadInOrderWithGivenValuesAndDefaultsAndReadBackTheSame()
        {
            BatteryFile battery = BatteryFile.Parse(@"{""Stages"": [
                {""Type"": ""MuriHubTask"", ""StageLabel"": ""Hub"", ""ITIDuration"": 0.5, ""Back2TaskOnly"": true,
                 ""SternbergPracticeTrials"": ""1, 2""},
                {""Type"": ""NewBack2Task"", ""StimulusDisplayTime"": 1.5, ""EnableRemedial"": false,
                 ""TrialJsonFile"": {""Type"": ""DownloadableJsonFile"", ""URL"": ""file:///trials/{platform}.json""}}]}");

            var hub = Assert.IsType<MuriHubTaskStageInfo>(battery.stages[0]);
            Assert.Equal("Hub", hub.DisplayText);
            Assert.Equal(0.5, hub.ITIDuration);
            Assert.True(hub.Back2TaskOnly);
            Assert.Equal("1, 2", hub.SternbergPracticeTrials);
            // These hub values are absent from the JSON, so they come from the stage's declared
            // defaults.
            Assert.Equal(10, hub.TrialTimeoutTime);
            Assert.True(hub.AxCptEnableRemedial2);
            Assert.Equal("3, 4, 6", hub.AxCptPracticeTrials);
            var back2 = Assert.IsType<NewBack2TaskStageInfo>(battery.stages[1]);
            Assert.Equal((1.5, false, true), (back2.StimulusDisplayTime, back2.EnableRemedial, back2.EnableTutorial));
            Assert.Equal(("New Back 2 Task", 8.0, "default"), (back2.StageLabel, back2.ResponseTimeOutTime, back2.DatasetId));
            // The test expects the {platform} placeholder in the URL to be filled with linux here.
            Assert.Equal("file:///trials/linux.json", back2.TrialJsonFile.DownloadURL);
            Assert.NotNull(back2.FeedbackSettings);

            string written = battery.Serialize().ToString();
            Assert.Equal(written, BatteryFile.Parse(written).Serialize().ToString());
            // An unknown stage Type makes the whole file fail with FormatException.
            Assert.Throws<FormatException>(() => BatteryFile.Parse(@"{""Stages"": [{""Type"": ""NoSuchTask""}]}"));
        }

        /// <summary>
        /// Version 3 is the current version. The display attributes define the named fields that
        /// the properties below bind to.
        /// </summary>
        [StageVersion(3)]
        [DoubleFieldDisplay("TiltDegrees", "Tilt Degrees", 5)]
        [IntFieldDisplay("Count", "Count", 1)]
        [StringFieldDisplay("CountOut", "Count Out", "")]
        public class Stage : GeneralBatteryStageInfo
        {
            public override string DisplayStageTypeText => "Stage";
            public override string DisplayText => StageLabel;
            public override string DisplayName => StageLabel;

            [DisplayInputField("TiltDegrees")] public double TiltDegrees { get; set; }
            [DisplayInputField("Count")] public int Count { get; set; }
            [DisplayInputFieldKey("Count")] public string CountKey { get; set; }
            [OutputField("CountOut")] public int CountOut { get; set; }
            /// <summary>
            /// The JSON value of CountOut names the key under which the CountOut value is
            /// published.
            /// </summary>
            [DisplayOutputFieldKey("CountOut")] public string CountOutKey { get; set; }

            /// <summary>
            /// Runs only for stages older than version 3.
            /// </summary>
            [StageMigration(3)]
            private static void TimesTen(JsonObject stage) => stage["Count"] = stage["Count"].AsInteger * 10;

            /// <summary>
            /// Example: an Orientation of 0.25 becomes a TiltDegrees of 45, and Count is set to 2.
            /// </summary>
            [StageMigration(2)]
            private static void OrientationToTilt(JsonObject stage)
            {
                stage["TiltDegrees"] = stage["Orientation"].AsNumber * 180;
                stage.Remove("Orientation");
                stage["Count"] = 2;
            }
        }

        private static Stage Read(string json)
        {
            var stage = new Stage();
            stage.Deserialize(JsonValue.Parse(json).AsJsonObject);
            return stage;
        }

        [Fact]
        public void OlderStagesRunTheirMigrationsInOrderOnlyFromTheirOwnVersion()
        {
            Stage fromV1 = Read(@"{""Orientation"": 0.25}");
            Assert.Equal(45, fromV1.TiltDegrees);
            // JSON without a Version runs both migrations, 2 before 3, so Count goes from 2 to 20.
            // The reverse order would leave Count at 2.
            Assert.Equal(20, fromV1.Count);

            Stage fromV2 = Read(@"{""Version"": 2, ""TiltDegrees"": 10, ""Count"": 3}");
            Assert.Equal(10, fromV2.TiltDegrees);
            // A version 2 stage runs only migration 3, so Count goes from 3 to 30 and the tilt
            // stays 10.
            Assert.Equal(30, fromV2.Count);

            // Serializing writes the current version, so reading it back does not multiply Count
            // again.
            Assert.Equal(30, Read(fromV2.Serialize().ToString()).Count);
        }

        [Fact]
        public void NestedGroupIsBuiltFromTheChoiceItsTypeNamesAndAPlainValueUpgradesTheDefaultChoice()
        {
            var stroop = new VelveTorTaskStageInfo();
            stroop.Deserialize(JsonValue.Parse(@"{""Time Constraint"": {""Type"": ""MaxTimeConstraint"", ""MaxTime"": 60}}").AsJsonObject);
            // The group is built from the Type it names, and it reports its path under the stage.
            var constraint = Assert.IsType<AlgorithmMaxTimeConstraint>(stroop.TimeConstraint);
            Assert.Equal(60, constraint.MaxTime);
            Assert.Equal("VelveTorTask/Time Constraint", constraint.GetGroupPath(true));
            Assert.IsType<RandomWithoutReplacementItemSelector>(stroop.Algorithm);
            // An unknown Type inside a group throws ArgumentException, unlike the FormatException
            // for an unknown stage.
            Assert.Throws<ArgumentException>(() => stroop.Deserialize(JsonValue.Parse(@"{""Time Constraint"": {""Type"": ""Flickering""}}").AsJsonObject));

            var back2 = new NewBack2TaskStageInfo();
            // A plain URL string is upgraded to the default file choice, whose display name is the
            // file name without its extension.
            back2.Deserialize(JsonValue.Parse(@"{""TrialJsonFile"": ""https://files.example/sets/back2.json""}").AsJsonObject);
            Assert.Equal(("https://files.example/sets/back2.json", "back2"), (back2.TrialJsonFile.URL, back2.TrialJsonFile.DisplayName));
            Assert.Equal("DownloadableJsonFile", back2.Serialize()["TrialJsonFile"]["Type"].AsString);
        }

        [Fact]
        public void APropertyWithSeveralSelectionsReadsEachChoiceByItsTypeTheFirstBeingTheDefault()
        {
            var starter = new NewMuriStarterTaskStageInfo();
            starter.Deserialize(JsonValue.Parse(@"{""Adaptive Difficulty Algorithm"": {""Type"": ""NewMuriStarterRecencyWeightedAlgorithm""},
                ""Trial Data Selection"": {""Type"": ""PingPong""}}").AsJsonObject);
            Assert.IsAssignableFrom<RecencyWeightedAccuracyAlgorithm>(starter.Algorithm);
            Assert.IsType<PingPongItemSelector>(starter.ItemSelector);

            // Reading an empty object falls back to the first choice listed for each property,
            // replacing the earlier selections.
            starter.Deserialize(new JsonObject());
            Assert.IsAssignableFrom<StandardDifficultyProgressionAlgorithm>(starter.Algorithm);
            Assert.IsType<InOrderItemSelector>(starter.ItemSelector);
        }

        [Fact]
        public void FieldsReadNamedScriptVariablesAndOutputsArePublishedUnderTheirKeys()
        {
            var context = new GlobalRuntimeContext();
            // The script stores 7.0 as a double, and the int field is expected to read it as 7.
            context.SetValue("level", 7.0);
            Stage stage = Read(@"{""CountKey"": ""level"", ""CountOut"": ""result""}");

            stage.InitializeParameters(context);
            stage.CountOut = 4;
            // Outputs are published after the value is set; the serialized context then holds both
            // the input and the output.
            stage.PopulateScriptContextOutputs(context);

            Assert.Equal(7, stage.Count);
            Assert.Equal(@"{""level"":7,""result"":4}", context.Serialize().ToString());
        }
    }
}
