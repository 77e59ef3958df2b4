/*
 * Record of one fluency trial: the problem, the offered options, the chosen and correct answers,
 * and the timings. Response and reaction times of -1 mean the trial timed out.
 */
using TaskPattern;

namespace EFMatFluency
{
    public class EFMatFluencyTaskTrialResult : GeneralTaskTrialResult
    {
        public string setOfAnswerOptions;
        public double trialStartTime;
        public double presentationTime;
        public double responseTime;
        public double reactionTime;
        public int num1;
        public int num2;
        public string operationSymbol;
        public int correctAnswer;
        public int selectedAnswer;
    }
}
