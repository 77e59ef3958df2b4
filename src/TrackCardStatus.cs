/// <summary>
/// Track card status: available, locked, or completed.
/// </summary>
public enum TrackCardStatus
{
    Available,
    Locked,
    Completed
}
