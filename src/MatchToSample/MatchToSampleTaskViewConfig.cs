/*
 * View settings holding only the includeProgess flag, which is false unless set.
 */
using TaskPattern;
using EFMat;

#nullable enable
namespace MatchToSample
{
    public class MatchToSampleTaskViewConfig: ITaskViewConfig
    {
        public bool includeProgess; // Kind of feedback about task progress or other. Example purpose.
    }
}
