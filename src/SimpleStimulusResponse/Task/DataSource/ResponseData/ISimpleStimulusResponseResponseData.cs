/*
 * Exposes a response's identifier and whether that response was correct.
 */
namespace SimpleStimulusResponse.Task.DataSource.ResponseData
{
    public interface ISimpleStimulusResponseResponseData
    {
        string ID { get; }
        bool IsCorrect { get; }
    }
}
