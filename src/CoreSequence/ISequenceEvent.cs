/*
 * A sequence event, identified only by its string Id.
 */
namespace CoreSequence
{
    public interface ISequenceEvent
    {
        string Id { get; }
    }
}
