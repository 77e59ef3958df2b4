/*
 * Plain data holder for the fluency accumulator's results, with one block of counts and
 * reaction-time statistics for all trials and one block for each of the addition, subtraction,
 * multiplication and division operations.
 */
using EFMat;
using UnityEngine;

namespace EFMatFluency
{
   public class EFMatFluencyAccumulatorOutput : EFMatAccumulatorOutput
   {
      /// <summary>
      /// As filled by the accumulator, totalTrials equals totalCorrect plus totalIncorrect plus
      /// totalNoResponse, and the same holds within each operation block.
      /// </summary>
      public int totalTrials;
      public int totalCorrect;
      public int totalIncorrect;
      public int totalNoResponse;
      /// <summary>
      /// Median and mean over correct trials only; both stay 0 until a correct trial is recorded.
      /// </summary>
      public double hitMedianReactionTime;
      public double hitAverageReactionTime;
      public int totalAdditionTrials;
      public int totalAdditionCorrect;
      public int totalAdditionIncorrect;
      public int totalAdditionNoResponse;
      public double additionHitMedianReactionTime;
      public double additionHitAverageReactionTime;
      public int totalSubtractionTrials;
      public int totalSubtractionCorrect;
      public int totalSubtractionIncorrect;
      public int totalSubtractionNoResponse;
      public double subtractionHitMedianReactionTime;
      public double subtractionHitAverageReactionTime;
      public int totalMultiplicationTrials;
      public int totalMultiplicationCorrect;
      public int totalMultiplicationIncorrect;
      public int totalMultiplicationNoResponse;
      public double multiplicationHitMedianReactionTime;
      public double multiplicationHitAverageReactionTime;
      public int totalDivisionTrials;
      public int totalDivisionCorrect;
      public int totalDivisionIncorrect;
      public int totalDivisionNoResponse;
      public double divisionHitMedianReactionTime;
      public double divisionHitAverageReactionTime;
  
   }
  
}
