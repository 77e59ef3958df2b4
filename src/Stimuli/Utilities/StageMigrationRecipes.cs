using LightJson;

namespace Stimuli.Utilities
{
    /// <summary>
    /// Edits that stage migrations make to the raw JSON of an older stage.
    /// </summary>
    public static class StageMigrationRecipes
    {
        public static double GetNumberOrDefault(JsonObject data, string key, double defaultValue) =>
            data[key].IsNumber ? data[key].AsNumber : defaultValue;

        public static void RemoveField(JsonObject data, string key) => data.Remove(key);

        /// <summary>
        /// Replaces the enum stored by name under oldKey with a group under newGroupTitle whose
        /// "Type" is that name, or defaultType when there was none, and returns the group.
        /// </summary>
        public static JsonObject ReplaceEnumStringWithPropertyGroup(JsonObject data, string oldKey, string newGroupTitle, string defaultType)
        {
            var group = new JsonObject().Add("Type", data[oldKey].IsString ? data[oldKey].AsString : defaultType);
            data.Remove(oldKey);
            data[newGroupTitle] = group;
            return group;
        }
    }
}
