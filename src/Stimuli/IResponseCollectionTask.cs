/*
 * Accepts an output step value and exposes the task's response-collection algorithm.
 */
using BGC.Parameters.Algorithms;

namespace Stimuli
{
    public interface IResponseCollectionTask
    {
        void SetOutputStepValue(double stepValue);

        IResponseCollectionAlgorithm GetAlgorithm();
    }
}
