/// <summary>
/// A session card of the track hub, as ITrackHubView renders it.
/// </summary>
public class TrackCardData
{
}
