/*
 * Writes the end-of-task summary for the fluency task as one JSON record in the battery log. The
 * record holds fixed descriptors, then the overall counts, accuracy and reaction-time statistics,
 * then the same set for each operation. Counts are written as doubles, and the record ends with
 * the finish time.
 */
using BGC.Utility;
using LightJson;
using TaskPattern;
using UnityEngine;

namespace EFMatFluency
{
    public class EFMatFluencySummaryLogger : EFMat.EFMatSummaryLogger
    {
        public override void Finalize(ITaskAccumulatorOutput accumulatorOutput)
        {
            // A missing or mismatched output is replaced by an empty one, so the record is still
            // written, with zero counts.
            var output = accumulatorOutput as EFMatFluencyAccumulatorOutput ?? new EFMatFluencyAccumulatorOutput();
            
            var jsonObj = new JsonObject();
            jsonObj.Add("Parameters", serializedScriptContext);
            jsonObj.Add("FrontEndName", "Math Fluency");
            jsonObj.Add("CueType", "Single");
            jsonObj.Add("ResponseType", "MultipleChoice");
            jsonObj.Add("TotalTrials", (double)output.totalTrials);
            jsonObj.Add("TotalHits", (double)output.totalCorrect);
            jsonObj.Add("TotalMisses", (double)output.totalIncorrect);
            jsonObj.Add("TotalNoResponse", (double)output.totalNoResponse);
            // For example, 12 hits in 16 trials gives 0.75.
            jsonObj.Add("TotalAccuracy", (double)output.totalCorrect / (double)output.totalTrials);
            // Reaction-time values are copied as the accumulator computed them, so they are 0 when
            // there were no hits.
            jsonObj.Add("TotalHitMedianReactionTime", output.hitMedianReactionTime);
            jsonObj.Add("TotalHitAverageReactionTime", output.hitAverageReactionTime);
            jsonObj.Add("AdditionTotalTrials", (double)output.totalAdditionTrials);
            jsonObj.Add("AdditionTotalHits", (double)output.totalAdditionCorrect);
            jsonObj.Add("AdditionTotalMisses", (double)output.totalAdditionIncorrect);
            jsonObj.Add("AdditionTotalNoResponse", (double)output.totalAdditionNoResponse);
            // Per-operation accuracy falls back to 0 when that operation had no trials: 3 hits in
            // 4 addition trials gives 0.75, and no addition trials gives 0.
            jsonObj.Add("AdditionTotalAccuracy", output.totalAdditionTrials > 0 ? (double)output.totalAdditionCorrect / (double)output.totalAdditionTrials : 0);
            jsonObj.Add("AdditionHitMedianReactionTime", output.additionHitMedianReactionTime);
            jsonObj.Add("AdditionHitAverageReactionTime", output.additionHitAverageReactionTime);
            jsonObj.Add("SubtractionTotalTrials", (double)output.totalSubtractionTrials);
            jsonObj.Add("SubtractionTotalHits", (double)output.totalSubtractionCorrect);
            jsonObj.Add("SubtractionTotalMisses", (double)output.totalSubtractionIncorrect);
            jsonObj.Add("SubtractionTotalNoResponse", (double)output.totalSubtractionNoResponse);
            jsonObj.Add("SubtractionTotalAccuracy", output.totalSubtractionTrials > 0 ? (double)output.totalSubtractionCorrect / (double)output.totalSubtractionTrials : 0);
            jsonObj.Add("SubtractionHitMedianReactionTime", output.subtractionHitMedianReactionTime);
            jsonObj.Add("SubtractionHitAverageReactionTime", output.subtractionHitAverageReactionTime);
            jsonObj.Add("MultiplicationTotalTrials", (double)output.totalMultiplicationTrials);
            jsonObj.Add("MultiplicationTotalHits", (double)output.totalMultiplicationCorrect);
            jsonObj.Add("MultiplicationTotalMisses", (double)output.totalMultiplicationIncorrect);
            jsonObj.Add("MultiplicationTotalNoResponse", (double)output.totalMultiplicationNoResponse);
            jsonObj.Add("MultiplicationTotalAccuracy", output.totalMultiplicationTrials > 0 ? (double)output.totalMultiplicationCorrect / (double)output.totalMultiplicationTrials : 0);
            jsonObj.Add("MultiplicationHitMedianReactionTime", output.multiplicationHitMedianReactionTime);
            jsonObj.Add("MultiplicationHitAverageReactionTime", output.multiplicationHitAverageReactionTime);
            jsonObj.Add("DivisionTotalTrials", (double)output.totalDivisionTrials);
            jsonObj.Add("DivisionTotalHits", (double)output.totalDivisionCorrect);
            jsonObj.Add("DivisionTotalMisses", (double)output.totalDivisionIncorrect);
            jsonObj.Add("DivisionTotalNoResponse", (double)output.totalDivisionNoResponse);
            jsonObj.Add("DivisionTotalAccuracy", output.totalDivisionTrials > 0 ? (double)output.totalDivisionCorrect / (double)output.totalDivisionTrials : 0);
            jsonObj.Add("DivisionHitMedianReactionTime", output.divisionHitMedianReactionTime);
            jsonObj.Add("DivisionHitAverageReactionTime", output.divisionHitAverageReactionTime);
            jsonObj.Add("EndTime", Epoch.Time);
            // The start time is passed here, separately from the record, alongside the EndTime
            // field.
            LogManager.GetBatteryLog().LogJsonObject(logName, startTime, jsonObj);
        }
    }
}
