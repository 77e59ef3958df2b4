namespace ADHD.Progression
{
    /// <summary>
    /// The sessions of a progression, each a list of steps; a saved state tells which step a
    /// session is at.
    /// </summary>
    public class ProgressionScheme
    {
        public class Step { }
    }
}
