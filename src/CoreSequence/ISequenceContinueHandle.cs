/*
 * Handle through which a waiting sequence is told to continue.
 */
namespace CoreSequence
{
    public interface ISequenceContinueHandle
    {
        void Continue();
    }
}
