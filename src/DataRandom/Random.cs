namespace DataRandom
{
    /// <summary>
    /// The random source of the task data; NewDmccAxCpt's tasks provider names it (as Random) but
    /// draws nothing from it yet.
    /// </summary>
    public class Random { }
}
