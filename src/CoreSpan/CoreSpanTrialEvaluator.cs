using System;
using System.Linq;
using UnityEngine;

namespace CoreSpan
{
    /// <summary>
    /// Object that evaluates whether or not an inputted sequence matches the task's target sequence
    /// </summary>
    public class CoreSpanTrialEvaluator : TaskPattern.ITrialEvaluator
    {
        /// <summary>
        /// Kept in presentation order; sorting happens only when an answer is evaluated.
        /// </summary>
        private readonly string _targetSequence;

        /// <summary>
        /// Constructor for an object that evaluates whether or not an inputted sequence
        /// is correct given the target sequence
        /// </summary>
        /// <param name="targetSequence">String that represents order of mixed
        /// digits and letters</param>
        public CoreSpanTrialEvaluator(string targetSequence)
        {
            // Rejecting null here lets every evaluation use the target without checking it again.
            if (targetSequence == null)
            {
                throw new ArgumentNullException("targetSequence");
            }

            _targetSequence = targetSequence;
        }
        #region Interface/other functions
        /// <summary>
        /// Evaluates if an inputted sequence is equal to the target sequence
        /// </summary>
        /// <param name="inputSequence">String that represents order of digits and
        /// letters to evaluate</param>
        /// <returns>True if the sequence is correct, false otherwise</returns>
        public bool Evaluate(string inputSequence)
        {
            if (inputSequence == null)
            {
                throw new ArgumentNullException("inputSequence");
            }

            // The answer must list digits ascending, then letters ascending, and match exactly.
            // The comparison is case-sensitive. Example: target "B3A1" expects "13AB".
            var isCorrect = OrderSequence(_targetSequence).Equals(inputSequence);
            Debug.Log($"RM: Is CoreSpan trial correct? {isCorrect}");
            return isCorrect;
        }

        /// <summary>
        /// Check if inputted sequence is correct w/r/t letters only
        /// </summary>
        /// <param name="inputSequence">Input sequence string</param>
        /// <returns>True if correct, false otherwise</returns>
        public bool EvaluateLetters(string inputSequence)
        {
            //added this branch due to if user does not enter anything in the trial, we will just mark it as incorrect (False) 
            if (string.IsNullOrEmpty(inputSequence)) {
                // An empty or null answer counts as incorrect rather than throwing.
                return false;
            }
            // Only the target side is sorted, so typed letters match only if they were typed in
            // ascending order. Every non-digit counts as a letter here. Example: target "B3A1"
            // expects letters "AB".
            string orderedInputLetters = new string(
                inputSequence.Where(c => !char.IsDigit(c)).ToArray());

            string orderedTargetLetters =
            new string(
                _targetSequence
                .Where(c => !char.IsDigit(c))
                .OrderBy(c => c).ToArray());
            
            Debug.Log(orderedTargetLetters);
            Debug.Log(orderedInputLetters);
            

            return String.Equals(orderedInputLetters, orderedTargetLetters);
        }

        /// <summary>
        /// Check if inputted sequence is correct w/r/t numbers only
        /// </summary>
        /// <param name="inputSequence">Input sequence string</param>
        /// <returns>True if correct, false otherwise</returns>
        public bool EvaluateNumbers(string inputSequence)
        {
            if (string.IsNullOrEmpty(inputSequence)) {
                return false;
            }
            // Every non-letter counts as a number here. Example: target "B3A1" expects "13".
            string orderedInputNumbers = new string((inputSequence.Where(c => !char.IsLetter(c))).ToArray());
           
            string orderedTargetNumbers =
            new string(
                _targetSequence
                .Where(c => !char.IsLetter(c))
                .OrderBy(c => c).ToArray());
            
            Debug.Log(orderedTargetNumbers);
            Debug.Log(orderedInputNumbers);
            return String.Equals(orderedInputNumbers, orderedTargetNumbers);
        }

        #endregion
        public string GetTargetSequence()
        {
            return _targetSequence;
        }

        /// <summary>
        /// Takes a string that is the "combined sequence" (it includes both numbers and letters)
        /// and puts it in ordered form
        /// </summary>
        /// <param name="unorderedSequence">Raw sequence as outputted from character sequence</param>
        /// <returns>Ordered sequence of numbers and letters</returns>
        private string OrderSequence(string unorderedSequence)
        {
            // Digits come before letters. Ordering is by char code, so uppercase sorts before
            // lowercase. Characters that are neither digit nor letter are dropped. Example: "B3A1"
            // becomes "13AB".
            char[] orderedNumbers = unorderedSequence
                                    .Where(char.IsDigit)
                                    .OrderBy(c => c)
                                    .ToArray();
            char[] orderedLetters = unorderedSequence
                                    .Where(char.IsLetter)
                                    .OrderBy(c => c)
                                    .ToArray();

            return string.Concat(new string(orderedNumbers), new string(orderedLetters));
        }
    }
}
