/*
 * Configuration passed to the task view, holding one progress flag.
 */
using TaskPattern;

namespace Chegss
{
    public class ChegssTaskViewConfig : ITaskViewConfig
    {
        public bool includeProgess; // If using progressive config the base class should add the progress dots
    }
}
