using System;

namespace BGC.Parameters
{
    /// <summary>
    /// Binds a property to the field of the same key declared on its class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayInputFieldAttribute : Attribute
    {
        public readonly string fieldName;

        public DisplayInputFieldAttribute(string fieldName)
        {
            this.fieldName = fieldName;
        }
    }

    /// <summary>
    /// Marks the string property that holds the name of the script variable the field of that
    /// key is read from. Left null, the field keeps its own value; it is written under the key
    /// with "Key" appended.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayInputFieldKeyAttribute : Attribute
    {
        public readonly string fieldName;

        public DisplayInputFieldKeyAttribute(string fieldName)
        {
            this.fieldName = fieldName;
        }
    }

    /// <summary>
    /// Marks a property that holds a result of the task, published to the script context.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class OutputFieldAttribute : Attribute
    {
        public readonly string fieldName;

        public OutputFieldAttribute(string fieldName)
        {
            this.fieldName = fieldName;
        }
    }

    /// <summary>
    /// Binds the string field of that key, the name of the script variable the output field of
    /// the same key is published under. An empty name publishes nothing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayOutputFieldKeyAttribute : Attribute
    {
        public readonly string fieldName;

        public DisplayOutputFieldKeyAttribute(string fieldName)
        {
            this.fieldName = fieldName;
        }
    }

    /// <summary>
    /// The version of a stage class; the JSON of an older version is migrated before it is read.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class StageVersionAttribute : Attribute
    {
        public readonly int version;

        public StageVersionAttribute(int version)
        {
            this.version = version;
        }
    }

    /// <summary>
    /// Marks a private static void M(JsonObject stage) that rewrites the JSON of an older stage
    /// into the form of version toVersion.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class StageMigrationAttribute : Attribute
    {
        public readonly int toVersion;

        public StageMigrationAttribute(int toVersion)
        {
            this.toVersion = toVersion;
        }
    }
}
