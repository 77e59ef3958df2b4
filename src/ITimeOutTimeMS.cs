/*
 * Time Out Time MS property group; GetTimeOutTime returns the time limit for answering.
 */
using BGC.Parameters;

[PropertyGroupTitle("Time Out Time MS")]
[PropertyGroupInfo("Amount of time the user has to answer, not meeting that time will result in a timeout and trial fail")]
public interface ITimeOutTimeMS : IPropertyGroup
{
    double GetTimeOutTime();
}
