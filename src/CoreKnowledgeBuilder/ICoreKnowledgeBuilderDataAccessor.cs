/*
 * Read access to knowledge builder data: trial, resource and label JSON objects, problem-type and
 * source-data arrays, downloaded textures keyed by string, and lists of trial records grouped
 * under integer keys.
 */
using System.Collections.Generic;
using LightJson;
using UnityEngine;

namespace CoreKnowledgeBuilder
{
    public interface ICoreKnowledgeBuilderDataAccessor
    {
        JsonObject TrialsJson { get; }
        
        JsonObject ResourcesJson { get; }
        
        JsonObject LabelsJson { get; }
        
        JsonArray ProblemTypesJson { get; }
        
        JsonArray SourceDatasJson { get; }

        Dictionary<string, Texture2D> DownloadedImages { get; }
        
        Dictionary<int, List<CoreKnowledgeBuilderTrialRecord>> questions { get; }
    }
}
