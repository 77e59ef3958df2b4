/*
 * Trial type with no behavior beyond its GeneralTaskTrial base.
 */
using TaskPattern;

namespace EFMatNumberLine
{
    public class EFMatNumberLineTaskTrial : GeneralTaskTrial
    {
      
    }
}
