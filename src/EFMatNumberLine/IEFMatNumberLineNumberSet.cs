/*
 * Supplies the number-line bounds as ints along with the stimulus strings.
 */
using System.Collections.Generic;

namespace EFMatNumberLine
{
  public interface IEFMatNumberLineNumberSet
  {
    int MinNumberlineValue { get; }
    int MaxNumberlineValue { get; }
    List<string> StimulusSet { get; }
  }
}
