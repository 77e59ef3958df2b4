using LightJson;

namespace Stimuli.Utilities
{
    /// <summary>
    /// Edits that stage migrations make to the motion algorithm group of a global motion stage.
    /// </summary>
    public static class RdkMotionAlgorithmMigrations
    {
        /// <summary>
        /// The fields of the motion algorithms that a value source gives since version 2.
        /// </summary>
        private static readonly string[] ValueSourceFields = { "CoherencePercent", "DirectionRangeDeg" };

        /// <summary>
        /// Version 1 held each of these as a number in the "Motion Algorithm" group: it becomes a
        /// fixed value source of that value, under the same key.
        /// </summary>
        public static void WrapMotionAlgorithmFieldsAsFixedValueSources(JsonObject stage)
        {
            if (!stage["Motion Algorithm"].IsJsonObject)
            {
                return;
            }
            JsonObject motion = stage["Motion Algorithm"].AsJsonObject;
            foreach (string field in ValueSourceFields)
            {
                if (motion[field].IsNumber)
                {
                    motion[field] = new JsonObject().Add("Type", "FixedValueSource").Add("Value", motion[field].AsNumber);
                }
            }
        }
    }
}
