/*
 * Supplies the magnitude stimuli as a list of string pairs.
 */
using System.Collections.Generic;

namespace EFMatMagnitude
{
  public interface IEFMatMagnitudeNumberSet
  {
    List<(string, string)> StimulusSet { get; }
  }
}
