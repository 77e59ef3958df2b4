/*
 * View setting telling whether a progress display is included.
 */
using TaskPattern;

namespace DmccAxCpt
{
	public class DmccAxCptTaskViewConfig : ITaskViewConfig
	{
    public bool includeProgess;
	}
}
