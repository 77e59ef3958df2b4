/*
 * Exposes a Tasks list and its Count, plus BuildTasks to produce them.
 */
using System.Collections.Generic;
using TaskPattern;

namespace EFMat
{
  public interface IEFMatTasksBuilder 
  {
    List<ITask> Tasks { get; }
    int Count { get; }

    void BuildTasks();
  }
}
