/*
 * The base of the controllers of the Jalvotia tasks, run alone or routed from the hub's stage.
 * Each supplies its tasks provider and runner; the build copies this file into the new hub's
 * namespace.
 */
using JALVOTIA.Core;

namespace JalvotiaHub
{
    public abstract class JalvotiaRoutedController : CoreTaskController
    {
    }
}
