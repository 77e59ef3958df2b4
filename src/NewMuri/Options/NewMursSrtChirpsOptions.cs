namespace NewMuri.Options
{
    /// <summary>
    /// The options of the new MURI SRT chirps task. The one file that names it aliases its access
    /// mode and uses none of its members, so it holds none.
    /// </summary>
    public class NewMursSrtChirpsOptions
    {
        public enum AccessMode { }
    }
}
