/*
 * Controller that supplies the Back2 task provider and a RemedialTaskRunner to run its tasks.
 */
using UnityEngine;
using JALVOTIA.Core;
using MuriHub;

namespace Back2
{
  public class Back2TaskController : MuriRoutedController
  {
    protected override ITasksProvider CreateTasksProvider()
    {
      var provider = new Back2TasksProvider();
      return provider;
    }

    protected override ITaskRunner CreateTaskRunner()
    {
      var runner = new RemedialTaskRunner();
      return runner;
    }

  }
}
