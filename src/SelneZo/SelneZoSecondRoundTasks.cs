/*
 * The second practice and remedial rounds, which run as the first ones do. The build compiles this
 * file into the new task too.
 */
namespace SelneZo
{
    public class SelneZoPractice2Task : SelneZoPracticeTask { }

    public class SelneZoRemedial2Task : SelneZoRemedialTask { }
}
