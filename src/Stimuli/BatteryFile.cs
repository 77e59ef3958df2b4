using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BGC.Parameters;
using LightJson;

namespace Stimuli
{
    /// <summary>
    /// A battery as its file holds it: {"Stages": [...], "Configurations": [...]}. Each entry is
    /// a property group whose "Type" picks its class by PropertyChoiceTitle, among the stage
    /// classes for a stage and the IBatteryStageConfiguration classes for a configuration.
    /// </summary>
    public class BatteryFile
    {
        private const string StagesKey = "Stages";
        private const string ConfigurationsKey = "Configurations";

        /// <summary>
        /// The stages, in the order they run.
        /// </summary>
        public readonly List<GeneralBatteryStageInfo> stages = new List<GeneralBatteryStageInfo>();

        /// <summary>
        /// The settings that hold for the whole battery.
        /// </summary>
        public readonly List<IBatteryStageConfiguration> configurations = new List<IBatteryStageConfiguration>();

        public static BatteryFile Load(string path) => Parse(File.ReadAllText(path));

        public static BatteryFile Parse(string json)
        {
            JsonObject data = JsonValue.Parse(json).AsJsonObject ??
                throw new FormatException("A battery file holds a JSON object.");
            var battery = new BatteryFile();
            battery.stages.AddRange(ReadAll<GeneralBatteryStageInfo>(data[StagesKey]));
            battery.configurations.AddRange(ReadAll<IBatteryStageConfiguration>(data[ConfigurationsKey]));
            return battery;
        }

        /// <summary>
        /// The battery as its file holds it, without what only a run produces.
        /// </summary>
        public JsonObject Serialize()
        {
            SerializationMode mode = SerializationContext.Mode;
            SerializationContext.Mode = SerializationMode.ConfigSave;
            try
            {
                return new JsonObject()
                    .Add(StagesKey, new JsonArray(stages.Select(s => (JsonValue)s.Serialize())))
                    .Add(ConfigurationsKey, new JsonArray(configurations.Select(c => (JsonValue)c.Serialize())));
            }
            finally
            {
                SerializationContext.Mode = mode;
            }
        }

        private static IEnumerable<T> ReadAll<T>(JsonValue entries) where T : IPropertyGroup
        {
            var choices = typeof(BatteryFile).Assembly.GetTypes()
                .Where(t => typeof(T).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface)
                .Select(t => (type: t, title: t.GetCustomAttributes(typeof(PropertyChoiceTitleAttribute), false)
                    .Cast<PropertyChoiceTitleAttribute>().FirstOrDefault()))
                .Where(c => c.title != null)
                .ToDictionary(c => c.title.serializationString, c => c.type);
            foreach (JsonValue entry in entries.AsJsonArray ?? new JsonArray())
            {
                string type = entry["Type"].AsString;
                if (type == null || !choices.TryGetValue(type, out Type choice))
                {
                    throw new FormatException($"No {typeof(T).Name} has the type \"{type}\".");
                }
                var item = (T)Activator.CreateInstance(choice);
                item.Deserialize(entry.AsJsonObject);
                yield return item;
            }
        }
    }
}
