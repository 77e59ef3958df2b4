/// <summary>
/// Outcomes of a save attempt, including a locked overwrite and an overwrite query.
/// </summary>
public enum SaveDataResult
{
    SavedNew,
    Overwritten,
    OverwriteLocked,
    OverwriteQuery,
    None
}
