/*
 * Set includeProgess to create a progress bar when the view is presented.
 */
using TaskPattern;

namespace EFMatNumberLine
{
    public class EFMatNumberLineTaskViewConfig : ITaskViewConfig
    {
        public bool includeProgess = false;
    }
}
