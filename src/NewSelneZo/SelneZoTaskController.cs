/*
 * Routed controller for the multi-feature test; it takes its tasks from SelneZoTasksProvider and
 * runs them with a RemedialTaskRunner.
 */
using NewMuri.Core;
using NewMuriHub;
using UnityEngine;

namespace NewSelneZo {
    public class SelneZoTaskController : MuriRoutedController {
       
        protected override ITasksProvider CreateTasksProvider() {
            return new SelneZoTasksProvider();
        }
        protected override ITaskRunner CreateTaskRunner() {
            return new RemedialTaskRunner();
        }
    }
}
