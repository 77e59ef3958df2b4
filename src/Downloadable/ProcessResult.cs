/*
 * Carries the outcome of processing a download, with a message when it failed.
 */
using BGC.Parameters;

namespace Downloadable
{
    public struct ProcessResult
    {
        public bool Success;
        public string ErrorMessage;
        
        public ProcessResult(bool success, string errorMessage = null)
        {
            Success = success;
            ErrorMessage = errorMessage;
        }
    }
}
