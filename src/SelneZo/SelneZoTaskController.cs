/*
 * Controller that supplies the SelneZo tasks provider and a RemedialTaskRunner to run its tasks.
 */
using JALVOTIA;
using JALVOTIA.Core;
using JalvotiaHub;
using UnityEngine;

namespace SelneZo {
   public class SelneZoTaskController : JalvotiaRoutedController {
      protected override ITasksProvider CreateTasksProvider() {
         return new SelneZoTasksProvider();
      }
      protected override ITaskRunner CreateTaskRunner() {
         return new RemedialTaskRunner();
      }
   }
}
