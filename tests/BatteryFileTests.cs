using System;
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
                {""Type"": ""MotTask""}]}");

            var hub = Assert.IsType<MuriHubTaskStageInfo>(battery.stages[0]);
            Assert.Equal("Hub", hub.DisplayText);
            Assert.Equal(0.5, hub.ITIDuration);
            Assert.True(hub.Back2TaskOnly);
            Assert.Equal("1, 2", hub.SternbergPracticeTrials);
            Assert.Equal(10, hub.TrialTimeoutTime);
            Assert.True(hub.AxCptEnableRemedial2);
            Assert.Equal("3, 4, 6", hub.AxCptPracticeTrials);
            Assert.Equal("MOT Task", Assert.IsType<TutorialTaskStageInfo>(battery.stages[1]).StageLabel);

            string written = battery.Serialize().ToString();
            Assert.Equal(written, BatteryFile.Parse(written).Serialize().ToString());
            Assert.Throws<FormatException>(() => BatteryFile.Parse(@"{""Stages"": [{""Type"": ""NoSuchTask""}]}"));
        }

        [PropertyGroupTitle("Gabor Mode")]
        public interface IMode : IPropertyGroup { }

        [PropertyChoiceTitle("Static")]
        [DoubleFieldDisplay("TiltDegrees", "Tilt Degrees", 5)]
        public class StaticMode : CommonPropertyGroup, IMode
        {
            [DisplayInputField("TiltDegrees")] public double TiltDegrees { get; set; }
        }

        [PropertyChoiceTitle("Drifting", "DriftingMode")]
        [DoubleFieldDisplay("TemporalFrequency", "Temporal Frequency", 10)]
        public class DriftingMode : CommonPropertyGroup, IMode
        {
            [DisplayInputField("TemporalFrequency")] public double TemporalFrequency { get; set; }
        }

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
            [DisplayOutputFieldKey("CountOut")] public string CountOutKey { get; set; }
            [AppendSelection(typeof(StaticMode), typeof(DriftingMode))] public IMode Mode { get; set; }

            [StageMigration(3)]
            private static void TimesTen(JsonObject stage) => stage["Count"] = stage["Count"].AsInteger * 10;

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
            Assert.Equal(20, fromV1.Count);

            Stage fromV2 = Read(@"{""Version"": 2, ""TiltDegrees"": 10, ""Count"": 3}");
            Assert.Equal(10, fromV2.TiltDegrees);
            Assert.Equal(30, fromV2.Count);

            Assert.Equal(30, Read(fromV2.Serialize().ToString()).Count);
        }

        [Fact]
        public void NestedGroupIsBuiltFromTheChoiceItsTypeNames()
        {
            var drifting = Assert.IsType<DriftingMode>(Read(@"{""Gabor Mode"": {""Type"": ""DriftingMode"", ""TemporalFrequency"": 4}}").Mode);
            Assert.Equal(4, drifting.TemporalFrequency);
            Assert.Equal("Stage/Gabor Mode", drifting.GetGroupPath(true));

            Assert.Equal(5, Assert.IsType<StaticMode>(Read("{}").Mode).TiltDegrees);
            Assert.Throws<ArgumentException>(() => Read(@"{""Gabor Mode"": {""Type"": ""Flickering""}}"));
        }

        [Fact]
        public void FieldsReadNamedScriptVariablesAndOutputsArePublishedUnderTheirKeys()
        {
            var context = new GlobalRuntimeContext();
            context.SetValue("level", 7.0);
            Stage stage = Read(@"{""CountKey"": ""level"", ""CountOut"": ""result""}");

            stage.InitializeParameters(context);
            stage.CountOut = 4;
            stage.PopulateScriptContextOutputs(context);

            Assert.Equal(7, stage.Count);
            Assert.Equal(@"{""level"":7,""result"":4}", context.Serialize().ToString());
        }
    }
}
