/*
 * Exposes the single correct response, or whether timing out counts as correct.
 */
namespace CoreSequence
{
    public interface ISingleCorrectResponseProvider<out T>
    {
        T CorrectResponse { get; }
        bool CorrectTimeOut { get; }
    }
}
