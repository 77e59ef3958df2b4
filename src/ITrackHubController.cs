/// <summary>
/// Track hub controller that can be asked to refresh.
/// </summary>
public interface ITrackHubController
{
    void Refresh();
}
