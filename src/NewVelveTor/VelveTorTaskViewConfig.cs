/*
 * View config carrying a single flag, includeProgess, and nothing else.
 */
using TaskPattern;

namespace NewVelveTor
{
    public class VelveTorTaskViewConfig : ITaskViewConfig
    {
        public bool includeProgess;
    }
}
