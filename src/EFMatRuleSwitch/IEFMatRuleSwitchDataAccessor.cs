/*
 * Read-only access to rule-switch data: the trial, resource and label JSON objects, the
 * problem-type and source-data JSON arrays, and downloaded textures keyed by string.
 */
using System.Collections.Generic;

using LightJson;

using UnityEngine;

namespace EFMatRuleSwitch
{
  // Config, answers, labels, assets, etc.
  public interface IEFMatRuleSwitchDataAccessor
  {
    JsonObject TrialsJson { get; }
    JsonObject ResourcesJson { get; }
    JsonObject LabelsJson { get; }
    JsonArray ProblemTypesJson { get; }
    JsonArray SourceDatasJson { get; }
    Dictionary<string, Texture2D> DownloadedImages { get; }
  }
}
