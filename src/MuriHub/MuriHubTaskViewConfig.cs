/*
 * Settings for the outer task view, holding a single includeProgess flag.
 */
using TaskPattern;
using UnityEngine;

namespace MuriHub
{
 
  public class MuriHubTaskViewConfig : ITaskViewConfig
  {
    public bool includeProgess;
  }
}
