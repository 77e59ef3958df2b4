namespace CoreSequence
{
    /// <summary>
    /// Receives what a sequence does: the elements it shows and hides, its named events, and its
    /// requests for a response, which come with the handle to answer through.
    /// </summary>
    public interface ISequenceEventHandler
    {
        void ShowElement(string key, object content = null);
        void HideElement(string key);
        void HandleSequenceEvent(ISequenceEvent e);
        void OnSequenceResponseNeeded<T>(string key, ISequenceResponseHandle<T> responseHandle);
    }
}
