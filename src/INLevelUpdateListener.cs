/// <summary>
/// Listener that receives an integer N level update.
/// </summary>
public interface INLevelUpdateListener
{
    void UpdateNLevel(int nLevel);
}
