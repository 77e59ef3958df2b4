using System.Collections.Generic;
using System.Linq;
using LightJson;
using UnityEngine;

namespace CoreKnowledgeBuilder
{
    /// <summary>
    /// The stage's task data, read from one or more arrays of objects, each holding any of
    /// "Trials" (the question sets under their keys), "Resources", "Labels" (the texts of the
    /// screens), "ProblemTypes" and "SourceDatas"; a later part adds to an earlier one. Once
    /// completed, each question of the sets (by its "Id") keeps the records of the trials that
    /// asked it. The questions are text: no image is fetched here.
    /// </summary>
    public class CoreKnowledgeBuilderDataHandler : ICoreKnowledgeBuilderDataHandler, ICoreKnowledgeBuilderDataAccessor
    {
        public JsonObject TrialsJson { get; } = new JsonObject();
        public JsonObject ResourcesJson { get; } = new JsonObject();
        public JsonObject LabelsJson { get; } = new JsonObject();
        public JsonArray ProblemTypesJson { get; } = new JsonArray();
        public JsonArray SourceDatasJson { get; } = new JsonArray();
        public Dictionary<string, Texture2D> DownloadedImages { get; } = new Dictionary<string, Texture2D>();
        public Dictionary<int, List<CoreKnowledgeBuilderTrialRecord>> questions { get; } = new Dictionary<int, List<CoreKnowledgeBuilderTrialRecord>>();

        public void HandleData(JsonArray jsonData)
        {
            foreach (JsonObject part in jsonData.Select(value => value.AsJsonObject).Where(part => part != null))
            {
                foreach (var (key, merged) in new[] { ("Trials", TrialsJson), ("Resources", ResourcesJson), ("Labels", LabelsJson) })
                {
                    foreach (KeyValuePair<string, JsonValue> entry in part[key].AsJsonObject ?? new JsonObject())
                    {
                        merged[entry.Key] = entry.Value;
                    }
                }
                foreach (JsonValue problemType in part["ProblemTypes"].AsJsonArray ?? new JsonArray())
                {
                    ProblemTypesJson.Add(problemType);
                }
                foreach (JsonValue source in part["SourceDatas"].AsJsonArray ?? new JsonArray())
                {
                    SourceDatasJson.Add(source);
                }
            }
        }

        public void Completed()
        {
            foreach (KeyValuePair<string, JsonValue> set in TrialsJson)
            {
                foreach (JsonValue trial in set.Value.AsJsonArray)
                {
                    questions[trial["Id"].AsInteger] = new List<CoreKnowledgeBuilderTrialRecord>();
                }
            }
        }
    }

    /// <summary>
    /// One asking of a question: the question as its set holds it ("Id", "ProblemType",
    /// "Question", "Answers" and the "CorrectAnswer" among them), the task and round it was
    /// asked in, and the answer: the one chosen (null when the time ran out), whether it was
    /// right and how many seconds it took.
    /// </summary>
    public class CoreKnowledgeBuilderTrialRecord
    {
        public JsonObject trial;
        public string task;
        public int round;
        public string response;
        public bool isCorrect;
        public bool timedOut;
        public double reactionTime;

        public int Id => trial["Id"].AsInteger;

        public JsonObject ToJson() => new JsonObject
        {
            { "Task", task }, { "Round", round }, { "Id", Id }, { "ProblemType", trial["ProblemType"] },
            { "Question", trial["Question"] }, { "CorrectAnswer", trial["CorrectAnswer"] }, { "Response", response },
            { "IsCorrect", isCorrect }, { "TimedOut", timedOut }, { "ReactionTime", reactionTime }
        };
    }
}
