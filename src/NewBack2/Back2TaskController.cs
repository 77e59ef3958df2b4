/*
 * Routed controller for Back2 that supplies the Back2 task list and a RemedialTaskRunner to run
 * the tasks.
 */
using UnityEngine;
using NewMuri.Core;
using NewMuriHub;

namespace NewBack2 {
public class Back2TaskController : MuriRoutedController {
  protected override ITasksProvider CreateTasksProvider() { return new Back2TasksProvider(); }
  protected override ITaskRunner CreateTaskRunner() { return new RemedialTaskRunner(); }
}
}
