/*
 * Settings for the task view: a progress flag.
 */
using TaskPattern;

namespace NewMuriHub
{
// Summary;
// Configuration for building instance of a task view
public class MuriHubTaskViewConfig : ITaskViewConfig
{
    public bool includeProgess;
}
}
