using System;
using System.Collections.Generic;

/// <summary>
/// Keeps an id for each kind of context, named after the stage type that opens it, so that the
/// parts of a stage that run in parallel (a task and the tutorial that drives it) find the same
/// context.
/// </summary>
public static class GlobalServiceProvider
{
    private static readonly Dictionary<Type, Guid> _contextIds = new Dictionary<Type, Guid>();
    private static readonly Dictionary<(Guid, string), object> _resources = new Dictionary<(Guid, string), object>();

    /// <summary>
    /// The id of T's context, the same on every call.
    /// </summary>
    public static Guid GetContextId<T>()
    {
        if (!_contextIds.TryGetValue(typeof(T), out Guid id))
        {
            id = _contextIds[typeof(T)] = Guid.NewGuid();
        }
        return id;
    }

    /// <summary>
    /// Publishes a resource in a context under a key, for the parts of the stage that run in it;
    /// a later resource under the same key takes its place.
    /// </summary>
    public static void AddResourceToContext<T>(Guid contextId, string key, T resource)
    {
        _resources[(contextId, key)] = resource;
    }
}
