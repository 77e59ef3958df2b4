/*
 * Supplies the concrete collaborators the base controller uses: MuriHubTasksProvider builds the
 * tasks and RemedialTaskRunner runs them.
 */
using TaskPattern;
using NewMuri.Core;
using UnityEngine;

namespace NewMuriHub
{
// Summary:
// Concrete example of app-specific TaskController with Dependency Injection
public class MuriHubTaskController : CoreTaskController {
    // Section: Dependency Injection

    // Summary:
    // Creates task provider for controller. Override to inject new provider class.
    protected override ITasksProvider CreateTasksProvider() {
        return new MuriHubTasksProvider();
    }

    // Summary:
    // Creates task runner for controller. Override to inject new provider class.
    protected override ITaskRunner CreateTaskRunner() {
        // Return a different runner here to change how tasks run without touching the base
        // controller.
        return new RemedialTaskRunner();
    }
}
}
