using System;
using System.Collections.Generic;

public static partial class GlobalServiceProvider
{
    private static readonly Dictionary<Guid, Dictionary<string, object>> _resources = new Dictionary<Guid, Dictionary<string, object>>();

    /// <summary>
    /// Publishes a value in a context under a key, in place of any value already there.
    /// </summary>
    public static void AddResourceToContext<T>(Guid contextId, string key, T resource)
    {
        if (!_resources.TryGetValue(contextId, out Dictionary<string, object> context))
        {
            context = _resources[contextId] = new Dictionary<string, object>();
        }
        context[key] = resource;
    }

    /// <summary>
    /// The value published in a context under a key, or T's default when there is none.
    /// </summary>
    public static T GetResourceFromContext<T>(Guid contextId, string key) =>
        _resources.TryGetValue(contextId, out Dictionary<string, object> context) && context.TryGetValue(key, out object resource)
            ? (T)resource
            : default;
}
