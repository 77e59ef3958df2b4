using System;
using System.Collections.Generic;

/// <summary>
/// Keeps an id for each kind of context, named after the stage type that opens it, so that the
/// parts of a stage that run in parallel (a task and the tutorial that drives it) find the same
/// context.
/// </summary>
public static partial class GlobalServiceProvider
{
    private static readonly Dictionary<Type, Guid> _contextIds = new Dictionary<Type, Guid>();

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
}
