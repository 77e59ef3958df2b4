/*
 * The base of the controllers of the tasks that the MURI hub runs, alone or routed from the hub's
 * stage. Each supplies its tasks provider and runner; the build copies this file into the new
 * hub's namespace.
 */
using JALVOTIA.Core;

namespace MuriHub
{
  public abstract class MuriRoutedController : CoreTaskController
  {
  }
}
